namespace Assets.Scripts.UI.UIFirstBlood
{
    /// <summary>
    /// The kind of one reward entry on the award screen.
    /// </summary>
    public enum AwardType
    {
        Daldedor,
        Item,
        Exp,
        GameMoney,
        RealMoney,
        Emblems,
        WinPoint
    }
}
