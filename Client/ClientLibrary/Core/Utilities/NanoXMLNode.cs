namespace Dalnolio.Daldedor.ClientLibrary.Core.Utilities
{
    using System.Collections.Generic;
    using System.Linq;
    using System.Xml.Linq;

    /// <summary>
    /// One element of a template file: its name, its attributes and its child elements, read
    /// through the framework's XML reader.
    /// </summary>
    public class NanoXMLNode
    {
        private NanoXMLNode(XElement element)
        {
            Name = element.Name.LocalName;
            Attributes = element.Attributes().Select(x => new NanoXMLAttribute(x.Name.LocalName, x.Value)).ToList();
            SubNodes = element.Elements().Select(x => new NanoXMLNode(x)).ToList();
        }

        public string Name { get; private set; }

        public List<NanoXMLAttribute> Attributes { get; private set; }

        public List<NanoXMLNode> SubNodes { get; private set; }

        /// <summary>
        /// The attribute with this exact name, or null when the element has none.
        /// </summary>
        public NanoXMLAttribute GetAttribute(string name)
        {
            return Attributes.FirstOrDefault(x => x.Name == name);
        }

        /// <summary>
        /// The root element of an XML document.
        /// </summary>
        public static NanoXMLNode Parse(string xml)
        {
            return new NanoXMLNode(XDocument.Parse(xml).Root);
        }
    }

    public class NanoXMLAttribute
    {
        public NanoXMLAttribute(string name, string value)
        {
            Name = name;
            Value = value;
        }

        public string Name { get; private set; }

        public string Value { get; private set; }
    }
}
