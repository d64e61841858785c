/*
 * Returns the text of Key to a XAML property. On the first ProvideValue the derived class
 * registers its resource managers, which are then searched in registration order. With IsTextBlock
 * the string is parsed as an XML fragment, and its top-level nodes become the inlines of a
 * wrapping TextBlock. Text that is not well-formed XML yields an "ERR:" placeholder.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Resources;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Markup;
using System.Xml;

namespace SpExec.Core.UI.Wpf.Helpers
{
    /// <summary>
    /// Markup extension that gives a XAML property the string of a resource key, looked up in the
    /// resource managers a derived class registers. As a text block, the string's simple markup
    /// (Bold, Italic, Underline, LineBreak, Hyperlink) is shown formatted.
    /// </summary>
    public abstract class UIResourceBindingBase : MarkupExtension
    {
        private readonly List<ResourceManager> resourceManagers = new List<ResourceManager>();
        private bool registered;

        public string Key { get; set; }

        public bool IsTextBlock { get; set; }

        /// <summary>Registers the resource managers the keys are looked up in.</summary>
        protected abstract void RegisterStringResourceManager();

        protected void AddTypeToResourceManagerMapping(ResourceManager resourceManager)
        {
            // Null and duplicate managers are ignored, so registering one twice does not search it
            // twice.
            if (resourceManager != null && !resourceManagers.Contains(resourceManager)) resourceManagers.Add(resourceManager);
        }

        /// <summary>The string of the key (or "##Key##" when no resource manager has it).</summary>
        public override object ProvideValue(IServiceProvider serviceProvider)
        {
            if (!registered)
            {
                // Set before the call, so registration runs at most once per instance.
                registered = true;
                RegisterStringResourceManager();
            }
            foreach (var rm in resourceManagers)
            {
                var value = rm.GetString(Key);
                // The first manager in registration order that knows the key wins, and later ones
                // are not asked.
                if (value != null) return UseConverter(value);
            }
            return string.Format("##{0}##", Key);
        }

        protected object UseConverter(string value)
        {
            if (!IsTextBlock) return value;
            try
            {
                var doc = new XmlDocument();
                // A root element lets plain text or several top-level nodes parse: "Hi
                // <Bold>there</Bold>" gives a text node and a Bold element, so a Run "Hi " and a
                // bold Run "there".
                doc.LoadXml("<root/>");
                doc.DocumentElement.InnerXml = value;
                var text = new TextBlock { TextWrapping = TextWrapping.Wrap };
                AddInlines(doc.DocumentElement, text.Inlines);
                return text;
            }
            catch (XmlException)
            {
                return string.Format("ERR:##{0}##", Key);
            }
        }

        private static void AddInlines(XmlNode node, InlineCollection inlines)
        {
            // Only direct children are read, and only InnerText is kept inside an element, so
            // nested markup loses its formatting. Element names not listed add nothing.
            foreach (XmlNode n in node.ChildNodes)
            {
                switch (n.Name)
                {
                    case "Bold": inlines.Add(new Bold(new Run(n.InnerText))); break;
                    case "Italic": inlines.Add(new Italic(new Run(n.InnerText))); break;
                    case "Underline": inlines.Add(new Underline(new Run(n.InnerText))); break;
                    case "LineBreak": inlines.Add(new LineBreak()); break;
                    case "Hyperlink":
                        var url = n.InnerText.StartsWith("http://") || n.InnerText.StartsWith("https://") ? n.InnerText : "http://" + n.InnerText;
                        var link = new Hyperlink(new Run(n.InnerText)) { NavigateUri = new Uri(url) };
                        link.RequestNavigate += (s, e) => { Process.Start(e.Uri.AbsoluteUri); e.Handled = true; };
                        inlines.Add(link);
                        break;
                    case "#text": inlines.Add(new Run(n.InnerText)); break;
                }
            }
        }
    }
}
