/*
 * Holds one row of the table named "ResourceList": a file's remote and local locations, its type,
 * size, version, update and compression values, and, for a bundle, its name, stage and a nested
 * list of BundleAssetInfo entries. As in the other templates, getters are public and setters
 * internal.
 */
namespace Dalnolio.Daldedor.ClientLibrary.Templates
{
    using System.Collections.Generic;
    using SharedTemplates = Dalnolio.Daldedor.ServerClientShared.Definations.ITemplate;
    using ClientAssets = Dalnolio.Daldedor.ClientLibrary.Definations.ClientAssets;
    using Definations = Dalnolio.Daldedor.ClientLibrary.Definations;

    /// <summary>
    /// 用于ResourceList表模板类为entry提供转换类。
    /// </summary>
    [ServerClientShared.Definations.TemplateMappingOptions("ResourceList")]
    public class ResourceListTemplate : SharedTemplates
    {
        public string Id { get; internal set; }

        public string RemoteUri { get; internal set; }

        public string LocalUri { get; internal set; }

        /// <summary>
        /// FileType
        /// </summary>
        public Definations.Templates.FileTypes FileType { get; internal set; }

        /// <summary>
        /// A uint size cannot be negative and tops out at 4,294,967,295 bytes, just under 4 GiB.
        /// </summary>
        public uint Size { get; internal set; }

        public string FileVersion { get; internal set; }

        /// <summary>
        /// 最后更新时间
        /// </summary>
        public int LastUpdate { get; internal set; }

        /// <summary>
        /// IsCompressed
        /// </summary>
        public int IsCompressed { get; internal set; }

        public string BundleName { get; internal set; }

        public ClientAssets.BundleStages BundleStage { get; internal set; }

        /// <summary>
        /// This auto-property has no initializer, so it stays null until code in this assembly
        /// assigns a list.
        /// </summary>
        public List<BundleAssetInfo> Assets { get; internal set; }

        public class BundleAssetInfo
        {
            public string AssetId { get; internal set; }
            public string Name { get; internal set; }
            public string AssetPath { get; internal set; }
            public string AssetVersion { get; internal set; }
            public bool IsBuiltIn { get; internal set; }
        }
    }
}
