/*
 * Defines the node types of a selectable template tree: a root, category nodes that hold a set of
 * LFH values, device nodes for one LFH, and template nodes that wrap a TemplateRow. All of them
 * share a Subitems collection for nesting and an IsSelected flag that raises Selected when it
 * becomes true. Device and template nodes forward their commands to a
 * TemplateConfigurationViewModel. They always set IsSelected first, so Selected handlers run
 * before the view model acts.
 */
using System;
using System.Collections.ObjectModel;
using System.Linq;
using GALNENIA.Common.Logger;
using GALNENIA.Common.UI;
using GALNENIA.RemoteDeviceManagement.Common;
using GALNENIA.RemoteDeviceManagement.Common.Device;
using static GALNENIA.RemoteDeviceManagement.Common.PRDM2Config;

namespace GALNENIA.RemoteDeviceManagement.ManagementConsole
{
    /// <summary>
    /// ConfigurationTreeItemBase for TemplateConfigurationPage
    /// </summary>
    public abstract class TemplateConfigurationTreeItemBase : GALNENIA.Common.UI.NotifyPropertyChangedObjectBase
    {
        #region Fields

        /// <summary>
        /// Backing value for IsSelected, which starts as false.
        /// </summary>
        private bool _IsSelected;

        #endregion

        #region Init

        /// <summary>
        /// Subitems is created here and has a private setter, so it is never null and the
        /// collection object is never replaced. Children are only added to it or removed from it.
        /// </summary>
        public TemplateConfigurationTreeItemBase()
        {
            Subitems = new ObservableCollection<TemplateConfigurationTreeItemBase>();
        }

        #endregion

        #region Propeties

        public string Title { get; protected set; }

        public Uri IconPath { get; protected set; }

        /// <summary>
        /// Selected is raised only when SetValue returns true and the new value is true. Setting
        /// the flag to false never raises this event.
        /// </summary>
        public bool IsSelected
        {
            get { return _IsSelected; }
            set
            {
                if (SetValue(ref _IsSelected, value) && IsSelected)
                {
                    RaiseSelectedEvent();
                }
            }
        }

        public ObservableCollection<TemplateConfigurationTreeItemBase> Subitems { get; private set; }

        #endregion

        #region Events

        public event Action<TemplateConfigurationTreeItemBase> Selected;

        private void RaiseSelectedEvent()
        {
            // Copying the delegate to a local means a handler removed between the null check and
            // the call cannot cause a null invocation.
            var handler = Selected;
            if (handler != null) handler(this);
        }

        #endregion
    }

    /// <summary>
    /// Configuration tree item for TemplateConfigurationPage root
    /// </summary>
    public class TemplateConfigurationTreeRootItem : TemplateConfigurationTreeItemBase
    {
        /// <summary>
        /// The root sets only Title, so its IconPath stays null.
        /// </summary>
        public TemplateConfigurationTreeRootItem()
        {
            Title = Res.ManagementConsole_ConfigurationPage_Templates_TreeRoot;
        }
    }

    /// <summary>
    /// Configuration tree item for TemplateConfigurationPage category
    /// </summary>
    public class TemplateConfigurationTreeCategoryItem : TemplateConfigurationTreeItemBase
    {
        /// <summary>
        /// LFHs.First() throws on an empty array, so at least one LFH is required. The icon comes
        /// from the first element, so {5, 7} uses the icon for 5. The array is stored as given, not
        /// copied.
        /// </summary>
        public TemplateConfigurationTreeCategoryItem(int[] LFHs, string categoryName)
        {
            LFHList = LFHs;
            Title = categoryName;
            IconPath = ConfigurationFilterIcons.GetIconPath( LFHs.First() );
        }

        public int[] LFHList { get; private set; }
    }

    /// <summary>
    /// Configuration tree item for TemplateConfigurationPage device
    /// </summary>
    public class TemplateConfigurationTreeDeviceItem : TemplateConfigurationTreeItemBase
    {
        #region Fields

        private TemplateConfigurationViewModel _TemplateConfigurationVM;

        #endregion

        #region Init

        public TemplateConfigurationTreeDeviceItem(TemplateConfigurationViewModel templateConfigurationVM, int LFH)
        {
            _TemplateConfigurationVM = templateConfigurationVM;
            this.LFH = LFH;
            // Title and icon both come from the LFH value alone.
            Title = DeviceInfo.GetDeviceTypeNameWithLFH(LFH);
            IconPath = ConfigurationFilterIcons.GetIconPath(LFH);
            AddCommand = new RelayCommand(() => AddTemplate());
        }

        #endregion

        #region Properties

        public int LFH { get; private set; }

        public RelayCommand AddCommand { get; private set; }

        #endregion

        #region Methods

        /// <summary>
        /// Selecting before AddNewTemplate lets Selected handlers react before the view model adds
        /// the template. When SetValue returns false, for example because the node is already
        /// selected, no event fires.
        /// </summary>
        private void AddTemplate()
        {
            Trace.LogEnter("TemplateConfigurationTreeDeviceItem", "AddTemplate");
            IsSelected = true;
            _TemplateConfigurationVM.AddNewTemplate(LFH);
        }

        #endregion
    }

    /// <summary>
    /// Configuration tree item for TemplateConfigurationPage template
    /// </summary>
    public class TemplateConfigurationTreeTemplateItem : TemplateConfigurationTreeItemBase
    {
        #region Fields

        private TemplateRow _TemplateRow;
        private TemplateConfigurationViewModel _TemplateConfigurationVM;

        #endregion

        #region Init

        public TemplateConfigurationTreeTemplateItem(TemplateConfigurationViewModel templateConfigurationVM, TemplateRow templateRow)
        {
            _TemplateConfigurationVM = templateConfigurationVM;
            _TemplateRow = templateRow;
            // Title is copied from the row name once, here. Id, LFH and Row below read the wrapped
            // row on each access instead.
            Title = _TemplateRow.Name;
            IconPath = ConfigurationFilterIcons.GetIconPath(_TemplateRow.LFH);
            EditCommand = new RelayCommand(() => EditTemplate());
            DeleteCommand = new RelayCommand(() => DeleteTemplate());
        }

        #endregion

        #region Properties
               

        public int Id { get
            {
                return _TemplateRow.Id;
            }
        }

        public int LFH
        {
            get
            { return _TemplateRow.LFH; }
        }

        public TemplateRow Row
        {
            get {
                return _TemplateRow;
            }
        }

        public RelayCommand EditCommand { get; private set; }

        public RelayCommand DeleteCommand { get; private set; }

        #endregion

        #region Methods

        /// <summary>
        /// Uses the same select-then-delegate order as AddTemplate and passes the wrapped row.
        /// DeleteTemplate below follows the same order.
        /// </summary>
        private void EditTemplate()
        {
            Trace.LogEnter("TemplateConfigurationTreeTemplateItem", "EditTemplate");
            IsSelected = true;
            _TemplateConfigurationVM.EditTemplate(_TemplateRow);
        }

        private void DeleteTemplate()
        {
            Trace.LogEnter("TemplateConfigurationTreeTemplateItem", "DeleteTemplate");
            IsSelected = true;
            _TemplateConfigurationVM.DeleteTemplate(_TemplateRow);
        }
        #endregion               
    }
}
