namespace Dalnolio.Daldedor.ServerClientShared.Templates
{
    /// <summary>
    /// 对自身的效果
    /// </summary>
    public class SelfEffect
    {
        /// <summary>
        /// 汲取
        /// </summary>
        public float Leech { get;  internal set; }

        /// <summary>
        /// 反噬
        /// </summary>
        public float Recoil { get;  internal set; }
    }
}
