namespace Dalnolio.Daldedor.ClientLibrary.Core.Managers
{
    using System;
    using System.Collections.Generic;
    using System.IO;
    using System.Linq;

    using Dalnolio.Daldedor.ClientLibrary.Core.DebugTools;
    using Dalnolio.Daldedor.ClientLibrary.Core.Events;
    using Dalnolio.Daldedor.ClientLibrary.Core.Extensions;
    using Dalnolio.Daldedor.ClientLibrary.Core.Generated;
    using Dalnolio.Daldedor.ClientLibrary.Core.Utilities;
    using Dalnolio.Daldedor.ClientLibrary.Templates;
    using Dalnolio.Daldedor.ServerClientShared.Core;
    using Dalnolio.Daldedor.ServerClientShared.Definations;
    using Dalnolio.Daldedor.ServerClientShared.Templates;

    /// <summary>
    /// Every template record, read from the data files and kept by type and id in file order.
    /// </summary>
    public class TemplateManager : SingletonMonoBehaviourBase<TemplateManager>, ITemplateManager
    {
        private readonly Dictionary<Type, Dictionary<string, ITemplate>> _cache = new Dictionary<Type, Dictionary<string, ITemplate>>();

        private TemplateManager()
        {
        }

        protected override void OnAwake()
        {
        }

        /// <summary>
        /// The folder the game's template files are in: Data/Templates beside the program.
        /// </summary>
        public static string TemplateDirectory
        {
            get { return Path.Combine(AppContext.BaseDirectory, "Data", "Templates"); }
        }

        public void LoadTemplates()
        {
            LoadTemplates(TemplateDirectory);
        }

        /// <summary>
        /// Reads "name.xml" of each template type from directory, the root's child elements being
        /// the records. A type with no file has no records; a record that fails to read is logged
        /// and left out. Then the shared rules are pointed at these templates.
        /// </summary>
        public void LoadTemplates(string directory)
        {
            var holder = EventSenders.ResourceEventHolder;
            if (holder != null) holder.OnTemplateLoadStart();

            _cache.Clear();
            var types = TemplateLoader.GetTemplateTypes().ToList();
            for (var i = 0; i < types.Count; i++)
            {
                var templates = new Dictionary<string, ITemplate>();
                _cache[types[i]] = templates;
                var path = Path.Combine(directory, TemplateLoader.GetDataFileNameOfTemplate(types[i]) + ".xml");
                var read = TemplateLoader.GetTemplateReadDelegate(types[i]);
                if (File.Exists(path) && read != null)
                {
                    foreach (var node in NanoXMLNode.Parse(File.ReadAllText(path)).SubNodes)
                    {
                        try
                        {
                            var template = read(node);
                            templates[template.Id] = template;
                        }
                        catch (Exception e)
                        {
                            DebugLog.LogFatal("{0} in {1}: {2}", types[i].Name, path, e.Message);
                        }
                    }
                }
                if (holder != null) holder.OnTemplateLoadProgress((float)(i + 1) / types.Count);
            }

            OperatorBase.TemplateManager = this;
            PlayerConfig.SetPlayerLevelUpTemplates(FindTemplateFromCache<PlayerLevelUpTemplate>());

            if (holder != null) holder.OnTemplateLoaded();
        }

        public IEnumerable<T> FindTemplateFromCache<T>() where T : class, ITemplate
        {
            Dictionary<string, ITemplate> templates;
            return _cache.TryGetValue(typeof(T), out templates) ? templates.Values.Cast<T>() : Enumerable.Empty<T>();
        }

        /// <summary>
        /// Null when no record of T has this id.
        /// </summary>
        public T FindTemplateFromCache<T>(string templateId) where T : class, ITemplate
        {
            Dictionary<string, ITemplate> templates;
            ITemplate template;
            if (templateId == null || !_cache.TryGetValue(typeof(T), out templates) || !templates.TryGetValue(templateId, out template))
                return null;
            return template as T;
        }

        public bool IsTemplateExit(string templateId)
        {
            return templateId != null && _cache.Values.Any(x => x.ContainsKey(templateId));
        }

        /// <summary>
        /// The picture for an amount of game money: that of the highest lower limit not above it.
        /// </summary>
        public static string GetGameMoneyIcon(ulong gameMoney)
        {
            var template = Instance.FindTemplateFromCache<ResourceIconTemplate>()
                .Where(x => x.GameMoneyLowerLimit <= gameMoney)
                .OrderByDescending(x => x.GameMoneyLowerLimit)
                .FirstOrDefault();
            return template == null ? null : template.Picture;
        }

        public static string GetRealMoneyIcon(uint realMoney)
        {
            var template = Instance.FindTemplateFromCache<ResourceIconTemplate>()
                .Where(x => x.RealMoneyLowerLimit <= realMoney)
                .OrderByDescending(x => x.RealMoneyLowerLimit)
                .FirstOrDefault();
            return template == null ? null : template.Picture;
        }
    }
}
