// Stand-in for the game server: the template rows it reads, from the same XML files the client ships.
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Xml.Linq;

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
}
