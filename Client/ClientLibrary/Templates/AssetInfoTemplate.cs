/*
 * Holds one row of the table named "Assets" in the mapping attribute: an id, an asset type, an
 * asset class and a name. Getters are public, while the internal setters let only code in this
 * assembly fill them.
 */
namespace Dalnolio.Daldedor.ClientLibrary.Templates
{
    using ClientAssets = Dalnolio.Daldedor.ClientLibrary.Definations.ClientAssets;
    using SharedTemplates = Dalnolio.Daldedor.ServerClientShared.Definations.ITemplate;

    /// <summary>
    /// 用于Assets表模板类为entry提供转换类。
    /// </summary>
    [ServerClientShared.Definations.TemplateMappingOptions("Assets")]
    public class AssetInfoTemplate : SharedTemplates
    {
        public string Id { get; internal set; }

        public ClientAssets.AssetTypes AssetType { get; internal set; }

        public ClientAssets.AssetClasses AssetClass { get; internal set; }

        public string AssetName { get; internal set; }
    }
}
