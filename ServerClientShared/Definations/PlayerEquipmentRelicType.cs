namespace Dalnolio.Daldedor.ServerClientShared.Definations
{
    /// <summary>
    /// 圣物类型
    /// </summary>
    public enum PlayerEquipmentRelicType : int
    {
        /// <summary>
        /// The values are explicit from 0, and Random is the default.
        /// </summary>
        Random=0,       // 随机类型
        NoRelicAttribute,   // 没有圣物属性
        Single, // 单圣物属性 
        Double, //双圣物属性
    }
}
