namespace Dalnolio.Daldedor.ClientLibrary.Definations.Templates
{
    using System;

    /// <summary>
    /// 服务器标签. A server may carry several at once; the status list reports them as one number.
    /// </summary>
    [Flags]
    public enum ServerTagTypes
    {
        None = 0,
        New = 1,
        Hot = 2,
        Recommend = 4,
        Maintain = 8,
        NearlyFull = 16,
        Test = 32,
        Closed = 64,
        Settlement = 128,
        Preparing = 256
    }
}
