namespace Dalnolio.Daldedor.ClientLibrary.Core.Definations
{
    /// <summary>
    /// What a screen is given when it is opened.
    /// </summary>
    public interface IUIParameter
    {
    }
}
