// Stand-in for toasts (Windows.UI.Notifications, over Windows.Data.Xml.Dom on System.Xml): a shown
// toast writes its texts to standard output. Toasts are the phone's own service and are not
// rebuilt. Not the Windows Runtime.
using System;
using System.Linq;

namespace Windows.Data.Xml.Dom
{
    public interface IXmlNode
    {
        IXmlNode AppendChild(IXmlNode newChild);
    }

    public class XmlNode : IXmlNode
    {
        internal XmlNode(System.Xml.XmlNode node) { Node = node; }

        internal System.Xml.XmlNode Node { get; }

        internal static XmlNode Wrap(System.Xml.XmlNode node) =>
            node == null ? null : node is System.Xml.XmlElement element ? new XmlElement(element) : new XmlNode(node);

        public IXmlNode AppendChild(IXmlNode newChild) => Wrap(Node.AppendChild(((XmlNode)newChild).Node));
    }

    public class XmlElement : XmlNode
    {
        internal XmlElement(System.Xml.XmlElement element) : base(element) { }

        public void SetAttribute(string attributeName, string attributeValue) => ((System.Xml.XmlElement)Node).SetAttribute(attributeName, attributeValue);
    }

    public class XmlText : XmlNode
    {
        internal XmlText(System.Xml.XmlText text) : base(text) { }
    }

    public class XmlNodeList
    {
        private readonly System.Xml.XmlNodeList _nodes;

        internal XmlNodeList(System.Xml.XmlNodeList nodes) { _nodes = nodes; }

        public IXmlNode this[uint index] => XmlNode.Wrap(_nodes[(int)index]);

        public uint Length => (uint)_nodes.Count;
    }

    public class XmlDocument
    {
        internal readonly System.Xml.XmlDocument Document = new System.Xml.XmlDocument();

        public void LoadXml(string xml) => Document.LoadXml(xml);

        public string GetXml() => Document.OuterXml;

        public XmlNodeList GetElementsByTagName(string tagName) => new XmlNodeList(Document.GetElementsByTagName(tagName));

        public XmlText CreateTextNode(string data) => new XmlText(Document.CreateTextNode(data));

        public IXmlNode SelectSingleNode(string xpath) => XmlNode.Wrap(Document.SelectSingleNode(xpath));
    }
}

namespace Windows.UI.Notifications
{
    using Windows.Data.Xml.Dom;

    public enum ToastTemplateType { ToastImageAndText01, ToastImageAndText02, ToastImageAndText03, ToastImageAndText04, ToastText01, ToastText02, ToastText03, ToastText04 }

    public class ToastNotification
    {
        public ToastNotification(XmlDocument content) { Content = content; }

        public XmlDocument Content { get; }
    }

    public class ToastNotifier
    {
        /// <summary>
        /// Writes the toast's texts, one line a toast, to standard output.
        /// </summary>
        public void Show(ToastNotification notification)
        {
            var texts = notification.Content.Document.GetElementsByTagName("text").Cast<System.Xml.XmlNode>().Select(t => t.InnerText);
            Console.WriteLine("Toast: " + string.Join(" | ", texts));
        }
    }

    public static class ToastNotificationManager
    {
        public static ToastNotifier CreateToastNotifier() => new ToastNotifier();

        /// <summary>
        /// The text templates: ToastText01 has one text node, the others two.
        /// </summary>
        public static XmlDocument GetTemplateContent(ToastTemplateType type)
        {
            // No type gets an image element here. On Windows the ToastImageAndText templates also
            // hold an image element, ToastImageAndText01 has one text like ToastText01, and
            // ToastText04 and ToastImageAndText04 have three texts.
            var texts = type == ToastTemplateType.ToastText01 ? "<text id=\"1\"/>" : "<text id=\"1\"/><text id=\"2\"/>";
            var document = new XmlDocument();
            document.LoadXml($"<toast><visual><binding template=\"{type}\">{texts}</binding></visual></toast>");
            return document;
        }
    }
}
