/*
 * Wraps one or two editor configurations as pages for an editor view, and each page can carry
 * optional header text. The two-page form requires both configurations to share the same LFH, so
 * LFH can be read from the first page alone. Callers then read either
 * SinglePageEditorConfiguration or MultiPageList, and each of these returns null when the page
 * count does not fit its case.
 */
using GALNENIA.Common.UI;
using GALNENIA.ConfigurationEditor.Configuration;
using GALNENIA.RemoteDeviceManagement.Common;
using System;
using System.Collections.Generic;
using System.Linq;

namespace GALNENIA.RemoteDeviceManagement.ManagementConsole.ConfigurationEditor.NewEditor
{
    // the multiPage View Model contains two pages when multipage header text is set
    internal class MultiPageEditorViewModel : NotifyPropertyChangedObjectBase
    {
        /// <summary>
        /// Pairs one configuration with an optional caption; both are fixed after construction
        /// because the setters are private.
        /// </summary>
        internal class EditorPage
        {
            public EditorPage(EditorConfigurationBase editorConfiguration, string headerText = null)
            {
                EditorConfiguration = editorConfiguration;
                HeaderText = headerText;
            }

            public EditorConfigurationBase EditorConfiguration { get; private set; }
            public string HeaderText { get; private set; }
        }


        /// <summary>
        /// Filled only by the constructors, so it holds one or two pages and index 0 exists, which
        /// LFH and SinglePageEditorConfiguration rely on.
        /// </summary>
        private List<EditorPage> PageList { get; set; } = new List<EditorPage>();

        public MultiPageEditorViewModel(EditorConfigurationBase editorConfiguration)
        {
            PageList.Add(new EditorPage(editorConfiguration));
        }

        public MultiPageEditorViewModel(EditorConfigurationBase editorConfiguration1, string headerText1, EditorConfigurationBase editorConfiguration2, string headerText2)
        {
            PageList.Add(new EditorPage(editorConfiguration1, headerText1));
            PageList.Add(new EditorPage(editorConfiguration2, headerText2));

            // Runs after both pages are added; since the LFH property reads only page 0, this
            // check keeps that value valid for the second page too.
            if (PageList[0].EditorConfiguration.LFH != PageList[1].EditorConfiguration.LFH)
            {
                throw new ArgumentException("INTERNAL ERROR: same LFH is required");
            }
        }

        public int Count
        {
            get
            {
                return PageList.Count;
            }
        }

        public IEnumerable<EditorConfigurationBase> EditorConfigurations
        {
            get
            {
                // A deferred projection over the live list, evaluated again on each enumeration.
                return PageList.Select(p => p.EditorConfiguration);
            }
        }

        public int LFH
        {
            get
            {
                return PageList[0].EditorConfiguration.LFH;
            }
        }

        // returns the editor configuration only if MultiPageEditorViewModel contains just one page
        public EditorConfigurationBase SinglePageEditorConfiguration
        {
            get
            {
                if (PageList.Count != 1)
                {
                    return null;
                }
                return PageList[0].EditorConfiguration;
            }
        }

        // returns the editor pages in a list only if MultiPageEditorViewModel contains more than one page, else null
        public IList<EditorPage> MultiPageList
        {
            get
            {
                if (PageList.Count <= 1)
                {
                    return null;
                }
                // Hands out the list held here rather than a copy, so changes made through it
                // change this view model's pages.
                return PageList;
            }
        }

    }
}
