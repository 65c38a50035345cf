namespace Dalnolio.Daldedor.ClientLibrary.Definations.ClientAssets
{
    /// <summary>
    /// When a bundle of the ResourceList is needed.
    /// </summary>
    public enum BundleStages
    {
        Startup,
        InGame
    }

    /// <summary>
    /// The kind of an asset of the Assets table.
    /// </summary>
    public enum AssetTypes
    {
        Prefab,
        Texture,
        Audio
    }

    /// <summary>
    /// What an asset of the Assets table is used for.
    /// </summary>
    public enum AssetClasses
    {
        UI,
        Scene,
        Effect
    }
}
