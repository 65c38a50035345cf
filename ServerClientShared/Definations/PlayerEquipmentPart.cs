namespace Dalnolio.Daldedor.ServerClientShared.Definations
{
    /// <summary>
    /// Unknown is 0, so a zeroed part reads as unknown. The real parts are 1 to 10.
    /// </summary>
    [DoNotRenameMember]
    public enum PlayerEquipmentPart : byte
    {
        Unknown,
        Head, // int: p1 攻击  p2: 防御: p3: spdef p4:速度
        Hand, //     p1 攻击 p2：速度
        Breast,// p1 攻击， p2 速度
        Waist,// p1：防御 p2spatk
        Leg,// p1：搜族防御 p2 spdef
        Shoes, //p1：防御 p2：速度
        Neck, // p1: spatk
        Finger,// p1 值
        MainHand, //：p1：
        SubHand, // p2: spdef
    }
}
