namespace Dalnolio.Daldedor.ClientLibrary.Definations.Templates
{
    /// <summary>
    /// What kind of file a ResourceList row downloads.
    /// </summary>
    public enum FileTypes
    {
        Template,
        AssetBundle
    }
}
