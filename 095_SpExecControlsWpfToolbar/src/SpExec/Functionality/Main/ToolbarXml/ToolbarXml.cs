using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using SpExec.Controls.Wpf.Toolbar.ViewModels;

namespace SpExec.Functionality.Main.ToolbarXml
{
    /// <summary>
    /// The stored form of a toolbar: its groups in order, each with its tools and whether the user shows them:
    /// <c>&lt;Toolbar&gt;&lt;Group Name="File"&gt;&lt;Tool Function="mnuFile_CreateDict" Visible="true"/&gt;...</c>
    /// </summary>
    public class ToolbarXml
    {
        /// <summary>One tool as stored.</summary>
        public class Entry
        {
            public string Group;
            public MainFunctionality Function;
            public bool Visible;
        }

        public string GetXml(IEnumerable<ToolbarToolGroup> groups)
        {
            var root = new XElement("Toolbar",
                groups.Select(g => new XElement("Group", new XAttribute("Name", g.Name ?? ""),
                    g.Tools.Select(t => new XElement("Tool",
                        new XAttribute("Function", t.Functionality.ToString()),
                        new XAttribute("Visible", t.IsVisible ? "true" : "false"))))));
            return root.ToString(SaveOptions.DisableFormatting);
        }

        /// <summary>The tools of a stored toolbar in their order; tools that name no known function are skipped.
        /// Null when the text is empty or no toolbar XML.</summary>
        public List<Entry> Read(string xml)
        {
            if (string.IsNullOrWhiteSpace(xml))
            {
                return null;
            }

            XElement root;
            try
            {
                root = XElement.Parse(xml);
            }
            catch (System.Xml.XmlException)
            {
                return null;
            }

            if (root.Name.LocalName != "Toolbar")
            {
                return null;
            }

            var entries = new List<Entry>();
            foreach (var group in root.Elements("Group"))
            {
                foreach (var tool in group.Elements("Tool"))
                {
                    MainFunctionality function;
                    if (Enum.TryParse((string)tool.Attribute("Function"), out function))
                    {
                        entries.Add(new Entry
                        {
                            Group = (string)group.Attribute("Name") ?? "",
                            Function = function,
                            Visible = !string.Equals((string)tool.Attribute("Visible"), "false", StringComparison.OrdinalIgnoreCase)
                        });
                    }
                }
            }
            return entries;
        }
    }
}
