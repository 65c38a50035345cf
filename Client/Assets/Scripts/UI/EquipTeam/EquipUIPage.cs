namespace Assets.Scripts.UI.EquipTeam
{
    /// <summary>
    /// The pages of the team screen: the team with the player's equipment, one daldedor, and
    /// the tips. TeamPage is the default.
    /// </summary>
    internal enum EquipUIPage
    {
        TeamPage,
        DaldedorPage,
        TipPage
    }
}
