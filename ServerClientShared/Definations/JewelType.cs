/*
 * Eight jewel colours, numbered by position from Red 0 to Purple 7.
 */
namespace Dalnolio.Daldedor.ServerClientShared.Definations
{
    /// <summary>
    /// 生石类型
    /// </summary>
    [DoNotRenameMember]
    public enum JewelType
    {
        Red,
        Green,
        Blue,
        Yellow,
        Pink,
        Brown,
        Black,
        Purple,
    }
}
