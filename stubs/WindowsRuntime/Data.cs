// Stand-in for Windows.Data.Json and Windows.Data.Xml.Dom, over .NET's own JSON and XML DOM.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Text.Json.Nodes;
using DomDocument = System.Xml.XmlDocument;
using DomNodeList = System.Xml.XmlNodeList;
using NodeArray = System.Text.Json.Nodes.JsonArray;
using NodeObject = System.Text.Json.Nodes.JsonObject;
using ValueKind = System.Text.Json.JsonValueKind;
using DomElement = System.Xml.XmlElement;
using DomNode = System.Xml.XmlNode;

namespace Windows.Data.Json
{
    public enum JsonValueType { Null, Boolean, Number, String, Array, Object }

    public interface IJsonValue
    {
        JsonValueType ValueType { get; }
        string Stringify();
        string GetString();
        JsonArray GetArray();
        JsonObject GetObject();
    }

    /// <summary>A JSON value of any kind over a System.Text.Json node.</summary>
    public class JsonValue : IJsonValue
    {
        internal JsonValue(JsonNode node) { Node = node; }

        internal JsonNode Node { get; }

        internal static IJsonValue Of(JsonNode node)
            => node == null ? null : node is NodeObject o ? new JsonObject(o) : node is NodeArray a ? new JsonArray(a) : (IJsonValue)new JsonValue(node);

        public JsonValueType ValueType => Node == null ? JsonValueType.Null
            : Node is NodeObject ? JsonValueType.Object
            : Node is NodeArray ? JsonValueType.Array
            : Node.GetValueKind() switch
            {
                ValueKind.String => JsonValueType.String,
                ValueKind.Number => JsonValueType.Number,
                ValueKind.True or ValueKind.False => JsonValueType.Boolean,
                _ => JsonValueType.Null,
            };

        public string Stringify() => Node?.ToJsonString() ?? "null";
        public string GetString() => Node.GetValue<string>();
        public JsonArray GetArray() => (JsonArray)this;
        public JsonObject GetObject() => (JsonObject)this;
        public override string ToString() => Stringify();
    }

    public sealed class JsonObject : JsonValue
    {
        internal JsonObject(NodeObject node) : base(node) { }

        private NodeObject Object => (NodeObject)Node;

        public static JsonObject Parse(string input) => new JsonObject(JsonNode.Parse(input) as NodeObject ?? throw new FormatException("not a JSON object"));

        public IEnumerable<string> Keys => Object.Select(p => p.Key).ToList();
        public bool ContainsKey(string key) => Object.ContainsKey(key);
        /// <summary>
        /// A key the object lacks gives a value of type Null here. The Windows Runtime's JsonObject
        /// throws for a key it does not hold.
        /// </summary>
        public IJsonValue this[string key] => Of(Object[key]) ?? new JsonValue(null);
        public string GetNamedString(string name) => this[name].GetString();
        public double GetNamedNumber(string name) => Object[name].GetValue<double>();
        public JsonObject GetNamedObject(string name) => this[name].GetObject();
    }

    public sealed class JsonArray : JsonValue, IEnumerable<IJsonValue>
    {
        internal JsonArray(NodeArray node) : base(node) { }

        public IEnumerator<IJsonValue> GetEnumerator() => ((NodeArray)Node).Select(n => Of(n) ?? new JsonValue(null)).GetEnumerator();
        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
    }
}

namespace Windows.Data.Xml.Dom
{
    public interface IXmlNodeSerializer
    {
        string InnerText { get; set; }
        string GetXml();
    }

    public interface IXmlNode : IXmlNodeSerializer
    {
        IXmlNode AppendChild(IXmlNode newChild);
    }

    /// <summary>A node of a document, over a System.Xml node.</summary>
    public class XmlNode : IXmlNode
    {
        internal XmlNode(DomNode node) { Node = node; }

        internal DomNode Node { get; }

        internal static IXmlNode Of(DomNode node) => node == null ? null : node is DomElement e ? new XmlElement(e) : new XmlNode(node);

        public string InnerText { get => Node.InnerText; set => Node.InnerText = value; }
        public string GetXml() => Node.OuterXml;
        public IXmlNode AppendChild(IXmlNode newChild) => Of(Node.AppendChild(((XmlNode)newChild).Node));
    }

    public sealed class XmlElement : XmlNode
    {
        internal XmlElement(DomElement element) : base(element) { }

        public void SetAttribute(string attributeName, string attributeValue) => ((DomElement)Node).SetAttribute(attributeName, attributeValue);
    }

    public sealed class XmlDocument : XmlNode
    {
        public XmlDocument() : base(new DomDocument()) { }

        private DomDocument Document => (DomDocument)Node;

        public void LoadXml(string xml) => Document.LoadXml(xml);
        public IXmlNode CreateTextNode(string data) => Of(Document.CreateTextNode(data));
        public XmlNodeList GetElementsByTagName(string tagName) => new XmlNodeList(Document.GetElementsByTagName(tagName));
        public XmlNodeList SelectNodes(string xpath) => new XmlNodeList(Document.SelectNodes(xpath));
        public IXmlNode SelectSingleNode(string xpath) => Of(Document.SelectSingleNode(xpath));
    }

    public sealed class XmlNodeList : IReadOnlyList<IXmlNode>
    {
        private readonly List<IXmlNode> nodes;

        internal XmlNodeList(DomNodeList nodes) { this.nodes = nodes.Cast<DomNode>().Select(XmlNode.Of).ToList(); }

        public int Count => nodes.Count;
        public IXmlNode this[int index] => nodes[index];
        public IEnumerator<IXmlNode> GetEnumerator() => nodes.GetEnumerator();
        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
    }
}
