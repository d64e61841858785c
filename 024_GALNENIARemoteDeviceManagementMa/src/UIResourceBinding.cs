/*
 * A XAML markup extension that looks up Key in the resource strings. It returns the plain string,
 * or a wrapping TextBlock built from a small inline tag set when IsTextBlock is true. A missing
 * key yields "##Key##" and a parse failure yields "ERR:##Key##", so gaps show in the UI instead of
 * throwing.
 */
using System;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Markup;
using System.Xml;
using GALNENIA.Common.Logger;
using GALNENIA.RemoteDeviceManagement.Common;

namespace GALNENIA.RemoteDeviceManagement.ManagementConsole
{
    public class UIResourceBinding : MarkupExtension
    {
        public UIResourceBinding()
        {
            IsTextBlock = false;
        }
        public string Key { get; set; }
        public bool IsTextBlock { get; set; }

        public override object ProvideValue(IServiceProvider serviceProvider)
        {
            var res = Res.ResourceManager;

            // GetString uses the current UI culture and returns null for an unknown key.
            var value = res.GetString(Key);
            if (value != null)
            {
                return UseConverter(value);
            }
            return string.Format("##{0}##", Key);
        }


        private object UseConverter(string value)
        {
            if (IsTextBlock)
            {
                try
                {
                    // Placing the value inside a root element lets text with loose words and
                    // several sibling tags parse as one fragment. Malformed markup throws and is
                    // logged below.
                    var doc = new XmlDocument();
                    doc.LoadXml("<root/>");
                    doc.DocumentElement.InnerXml = value;
                    var text = new TextBlock
                                   {
                                       TextWrapping = System.Windows.TextWrapping.Wrap
                                   };
                    ConverterToTextBlock(doc.DocumentElement, text.Inlines);
                    return text;
                }
                catch (Exception ex)
                {
                    Trace.LogException(ex,"TextBlock parser error in Key={0}", Key);
                    return string.Format("ERR:##{0}##", Key);
                }
            }
            else
            {
                return value;
            }
        }

        private void ConverterToTextBlock(XmlNode node, InlineCollection res)
        {
            // Only direct children of the root are converted; tags nested inside Bold and the like
            // flatten to their InnerText. Example: "Press <Bold>OK</Bold> now" becomes Run "Press
            // ", Bold "OK", Run " now".
            foreach(XmlNode n in node.ChildNodes)
            {
                switch (n.Name)
                {
                    case "Bold":
                        res.Add(new Bold(new Run(n.InnerText)));
                        break;
                    case "Italic":
                        res.Add(new Italic(new Run(n.InnerText)));
                        break;
                    case "Underline":
                        res.Add(new Underline(new Run(n.InnerText)));
                        break;
                    case "LineBreak":
                        res.Add(new LineBreak());
                        break;
                    case "Hyperlink":
                        {
                            // The visible text stays as written; only NavigateUri gets the prefix.
                            // If new Uri rejects the text, the exception reaches the catch in
                            // UseConverter.
                            var url = n.InnerText.StartsWith("http://") ? n.InnerText : "http://" + n.InnerText;
                            var href = url;
                            var link = new Hyperlink(new Run(n.InnerText))
                                           {
                                               NavigateUri = new Uri(href)
                                           };
                            // The handler opens the absolute URI via Globals.StartProcess and
                            // marks the event handled.
                            link.RequestNavigate += hyperlink_RequestNavigate;
                            res.Add(link);
                        }
                        break;
                    case "#text":
                        res.Add(new Run(n.InnerText));
                        break;
                    // Other element names are dropped together with their content.
                    default:
                        // Unknown tag, ignore it
                        break;
                }

            }
            
        }

        void hyperlink_RequestNavigate(object sender, System.Windows.Navigation.RequestNavigateEventArgs e)
        {
            Globals.StartProcess(e.Uri.AbsoluteUri);
            e.Handled = true;
        }
	}

}
