// Stand-in for the game server: the template rows it reads, from the same XML files the client ships.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using Dalnolio.Daldedor.ServerClientShared.Definations;

namespace Dalnolio.Daldedor.Server
{
    /// <summary>
    /// Rows of Client/Data/Templates/&lt;BaseName&gt;.xml: one element per record under the root,
    /// values in lowercase attributes. A template without a file has no rows.
    /// </summary>
    public class TemplateData
    {
        private readonly string _directory;
        private readonly Dictionary<string, List<XElement>> _rows = new Dictionary<string, List<XElement>>();

        public TemplateData(string directory)
        {
            _directory = directory;
        }

        public IList<XElement> Rows(string baseName)
        {
            List<XElement> rows;
            if (!_rows.TryGetValue(baseName, out rows))
            {
                var path = Path.Combine(_directory, baseName + ".xml");
                rows = File.Exists(path) ? XDocument.Load(path).Root.Elements().ToList() : new List<XElement>();
                _rows.Add(baseName, rows);
            }
            return rows;
        }

        /// <summary>
        /// The row with this id, or null.
        /// </summary>
        public XElement Row(string baseName, string id)
        {
            return Rows(baseName).FirstOrDefault(x => Text(x, "id") == id);
        }

        public static string Text(XElement row, string attribute)
        {
            var value = row == null ? null : row.Attribute(attribute);
            return value == null ? string.Empty : value.Value;
        }

        public static long Number(XElement row, string attribute)
        {
            long value;
            return long.TryParse(Text(row, attribute), NumberStyles.Integer, CultureInfo.InvariantCulture, out value) ? value : 0;
        }
    }

    /// <summary>
    /// The shared rules' templates (OperatorBase.TemplateManager) where no client in this process
    /// set its own: a T is the row of T's name less "Template", each of its number, text, yes/no
    /// (1) and enum properties read from the attribute of that name in lowercase.
    /// </summary>
    public class RuleTemplates : ITemplateManager
    {
        private readonly TemplateData _data;

        public RuleTemplates(TemplateData data)
        {
            _data = data;
        }

        /// <summary>
        /// The shared rules do not ask it.
        /// </summary>
        public bool IsTemplateExit(string templateId)
        {
            throw new NotSupportedException();
        }

        public TTemplate FindTemplateFromCache<TTemplate>(string templateId) where TTemplate : class, ITemplate
        {
            var row = _data.Row(typeof(TTemplate).Name.Replace("Template", string.Empty), templateId);
            if (row == null) return null;
            var template = (TTemplate)Activator.CreateInstance(typeof(TTemplate), true);
            foreach (var property in typeof(TTemplate).GetProperties())
            {
                var text = TemplateData.Text(row, property.Name.ToLowerInvariant());
                var type = property.PropertyType;
                if (text.Length == 0 || property.GetSetMethod(true) == null || !(type.IsPrimitive || type.IsEnum || type == typeof(string)))
                    continue;
                property.SetValue(template, type == typeof(bool) ? text == "1"
                    : type.IsEnum ? Enum.Parse(type, text) : Convert.ChangeType(text, type, CultureInfo.InvariantCulture));
            }
            return template;
        }
    }
}
