namespace Dalnolio.Daldedor.ClientLibrary.Core.Definations.UIParameters
{
    /// <summary>
    /// The pages of the equipment screen.
    /// </summary>
    public enum PlayerEquipmentUIPages
    {
        Null,
        Melt
    }
}
