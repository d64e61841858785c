/*
 * Shows boolean settings as a single-column list of check boxes, with one item per setting keyed
 * by the setting's ID string. Call SetIcons before AddExecSetting when images are used, then read
 * or write items by ID. Every lookup goes through FindExecSetting, which accepts only a single
 * match. When an ID is missing, the getter that takes a SettingID throws, while the other
 * accessors return false.
 */
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using SpeechExec.Core.UI.WinForms.Styling;
using ValdeZa.SpeechExec.Common;
using ValdeZa.SpeechExec.Common.IDs;
using ValdeZa.SpeechExec.Common.SystemSettings;
using ValdeZa.SpeechExec.Common.SystemSettings.SettingItems;
using ValdeZa.SpeechExec.Shared.Exceptions;

namespace ValdeZa.SpeechExec.UICommon.Controls
{
	/// <summary>
	/// Summary description for ExecCheckList.
	/// </summary>
	public class ExecCheckList : System.Windows.Forms.ListView
	{
		private System.ComponentModel.IContainer components;

		public ExecCheckList()
		{
            Trace.LogEnter("ExecCheckList", "ExecCheckList");
            
			// This call is required by the Windows.Forms Designer.
            InitializeComponent();
		}

        public ExecCheckList(System.ComponentModel.IContainer container)
		{
            Trace.LogEnter("ExecCheckList", "ExecCheckList");

			container.Add(this);
			InitializeComponent();
		}

        /// <summary>
        /// Layout is fixed when the control is created: check boxes, no grid lines, and details
        /// view with one 200-pixel column and a hidden header, so each item shows as one checkable
        /// row.
        /// </summary>
        protected override void OnCreateControl()
        {
            Trace.LogEnter("ExecCheckList", "OnCreateControl");

            base.OnCreateControl ();
            GridLines = false;
            CheckBoxes = true;
            Columns.Add("The only column");
            Columns[0].Width = 200;
            HeaderStyle = ColumnHeaderStyle.None;
            View = View.Details;
        }

        /// <summary>
        /// Searches item keys for the ID string, including subitems. Returns null when nothing
        /// matches and also when the key occurs more than once, for example when two items were
        /// added with the same ID.
        /// </summary>
        protected ListViewItem FindExecSetting(SettingID settID)
        {
            ListViewItem[] lvi;

            Trace.LogEnter("ExecCheckList", "FindExecSetting");
            
            lvi = Items.Find(settID.ID, true);
            if (lvi.Length == 1)
                return lvi[0];
            return null;
        }

        /// <summary>
        /// Replaces any existing small image list. Icon order sets the image index that
        /// AddExecSetting later takes, so the first icon is index 0.
        /// </summary>
        public void SetIcons(Icon[] icons)
        {
            Trace.LogEnter("ExecCheckList", "SetIcons");
            
            SmallImageList = new ImageList();
            foreach (Icon i in icons)
                SmallImageList.Images.Add(i);
        }

        public void AddExecSetting(SettingID settID, string text, int imageIndex)
        {
            Trace.LogEnter("ExecCheckList", "AddExecSetting", "{0}, {1}", text, imageIndex);
            
            Items.Add(settID.ID, text, imageIndex);
        }

        /// <summary>
        /// A missing or duplicated ID counts as a programming error here and throws
        /// ExInternalError.
        /// </summary>
        public bool GetExecSetting(SettingID settID)
        {
            Trace.LogEnter("ExecCheckList", "GetExecSetting");
            
            ListViewItem lvi = FindExecSetting(settID);
            if (lvi == null)
                throw new ExInternalError(string.Format("Developer error!\nThere is no item with the specified ID ({0})!\n[ExecCheckList.GetExecSetting]", settID.ID));
            return lvi.Checked;
        }

        /// <summary>
        /// Copies the check state into the setting and returns true. When no single item has the
        /// ID, it returns false and leaves the setting unchanged. The value is written through
        /// BoolSettingItem, so the item is expected to be that type.
        /// </summary>
        public bool GetExecSetting(ref SettingItemBase settItem)
        {
            Trace.LogEnter("ExecCheckList", "GetExecSetting");
            
            ListViewItem lvi = FindExecSetting(settItem.ID);
            if (lvi == null)
                return false;
            (settItem as BoolSettingItem).BoolValue = lvi.Checked;
            return true;
        }

        /// <summary>
        /// Only BOOL settings are applied. The box is checked only when Value is exactly the
        /// lowercase string "true", so "True" or "1" leave it unchecked.
        /// </summary>
        public bool SetExecSetting(SettingItemBase settItem)
        {
            Trace.LogEnter("ExecCheckList", "SetExecSetting");
            
            if (settItem.DataType != Common.Constants.SettingDataType.BOOL)
                return false;
            ListViewItem lvi = FindExecSetting(settItem.ID);
            if (lvi == null)
                return false;
            lvi.Checked = settItem.Value == "true";
            return true;
        }

        public bool SetExecSetting(SettingID settID, bool value)
        {
            Trace.LogEnter("ExecCheckList", "SetExecSetting", "{0}", value);
            
            ListViewItem lvi = FindExecSetting(settID);
            if (lvi == null)
                return false;
            lvi.Checked = value;
            return true;
        }

        /// <summary>
        /// True when at least one item is checked.
        /// </summary>
        public bool HasCheckedSetting
        {
            get
            {
                return CheckedIndices.Count != 0;
            }
        }
	
		#region Component Designer generated code
		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null) 
            {
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
		}
		#endregion
	}
}
