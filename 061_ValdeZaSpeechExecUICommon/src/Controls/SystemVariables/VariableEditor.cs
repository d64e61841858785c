/*
 * Shows system variables as rows of a property grid and rebuilds a variable list from the edited
 * rows. Assigning VariableList clears the grid and loads one row per variable through
 * GetDictPropColl. Reading VariableList starts from a default list and merges the grid rows back
 * into it. Every grid change raises VariablesChanged, and ReadOnly and ButtonsVisible only toggle
 * the grid's Enabled flag and the button panel's visibility.
 */
using Infragistics.Win.Misc;
using ValdeZa.SpeechExec.Common;
using ValdeZa.SpeechExec.Common.IDs;
using ValdeZa.SpeechExec.Common.Property;
using ValdeZa.SpeechExec.Common.Utility;
using ValdeZa.SpeechExec.Common.SystemSettings;
using ValdeZa.SpeechExec.PropertyControls;
using ValdeZa.SpeechExec.PropertyControls.Classes;
using ValdeZa.SpeechExec.Shared;
using ValdeZa.SpeechExec.UICommon.Resources;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace ValdeZa.SpeechExec.UICommon.Controls.SystemVariables
{
	public class VariableEditor : UserControl
	{
		private System.ComponentModel.IContainer components;
		private PropertyControl prop;
		private UltraButton btnAdd;
		private UltraButton btnDelete;
		private UltraPanel panButtons;
		
		[Browsable(true)]
		public event EventHandler VariablesChanged;

		public VariableEditor()
		{
		    Trace.LogEnter ("VariableEditor", "VariableEditor");
			InitializeComponent();

			prop.NameColumnText = UICommonStrings.DBCOL_SYSVAR_NAME;
			prop.ValueColumnText = UICommonStrings.DBCOL_SYSVAR_VALUE;
		} // ctor

		public bool ReadOnly
		{
			// Read-only is the inverse of the grid being enabled.
			get { return !prop.Enabled; }
			set { prop.Enabled = !value; }
		} // prop

		public bool ButtonsVisible
		{
			get { return panButtons.Visible; }
			set { panButtons.Visible = value; }
		} // prop

		#region PROPERTIES

		[Browsable(false), DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Hidden)]
		public VariableList VariableList
		{
			get 
			{ 
				// Each read builds a fresh list from the defaults, so rows for default IDs
				// override default values instead of adding duplicates.
				VariableList variables = new VariableList();
				variables.InitializeDefaults();

				foreach (Property prop in this.prop.Properties)
				{
					SystemVariable variable = variables.GetVariable (prop.UniqueID);

					if (variable == null)
					{
						// A row whose ID is not among the defaults becomes a new variable: a
						// DIRECTORY row maps to Path, any other type to File.
						variable = new SystemVariable(
							prop.UniqueID, 
							prop.Type == enBasicTypes.DIRECTORY
								? VariableType.Path
								: VariableType.File
							);

						variable.Value = prop.Value;
						
						variables.Add (variable);
					}
					else
					{
						// Only set value for editable variables.
						// DB->Variables: all variables already exist
						// Variables->Talk: some variables don't yet exist
						if (prop.Editable)
						{
							variable.Value = prop.Value;
						}
					}
				}

				return variables;
			}
			set 
			{
				// Clearing first keeps rows from a previous assignment from piling up.
				this.prop.Clear();
				this.prop.AddProperty(GetDictPropColl(value.ToArray()));
			}
		}	 // prop
		#endregion

		#region EVENTS

		private void prop_PropertyChanged(object sender, ExecPropertyChangedEventArgs e)
		{
			// Listeners get no detail about the change and must read VariableList to see the new
			// values.
			if (VariablesChanged != null)
				VariablesChanged(this, EventArgs.Empty);
		}

		#endregion

		#region METHODS

		private PropertyColl GetDictPropColl(SystemVariable[] variables)
		{
		    Trace.LogEnter ("VariableEditor", "GetDictPropColl");
			PropertyColl propColl = new PropertyColl();

			Property prop;
			foreach (SystemVariable variable in variables)
			{
				prop = new Property(variable.ID, variable.ID);
				prop.TabIndex = 0;

				// With no default case, other variable types leave the row type as the Property
				// constructor set it.
				switch (variable.Type)
				{
					case VariableType.Path: prop.Type = enBasicTypes.DIRECTORY; break;
					case VariableType.File: prop.Type = enBasicTypes.FILE; break;
				}

				// Read-only variables become non-editable rows, which the VariableList getter
				// skips, so they keep their default value on a round trip.
				prop.Editable = !variable.ReadOnly;
				prop.Value = variable.Value;

				propColl.Add(prop);
			}

			return propColl;
		}


		#endregion
		
		#region WINDOWS_FORM

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			// Designer components are released only on an explicit dispose, not from a finalizer.
			if (disposing)
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}

		#region Component Designer generated code
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(VariableEditor));
			this.prop = new ValdeZa.SpeechExec.PropertyControls.PropertyControl();
			this.btnAdd = new Infragistics.Win.Misc.UltraButton();
			this.btnDelete = new Infragistics.Win.Misc.UltraButton();
			this.panButtons = new Infragistics.Win.Misc.UltraPanel();
			this.panButtons.ClientArea.SuspendLayout();
			this.panButtons.SuspendLayout();
			this.SuspendLayout();
			// 
			// prop
			// 
			this.prop.CheckBoxColumnText = " ";
			this.prop.CheckBoxColumnVisible = false;
			resources.ApplyResources(this.prop, "prop");
			this.prop.IsAutoColumnResize = true;
			this.prop.IsHeaderVisible = true;
			this.prop.IsToolTipEnabled = true;
			this.prop.Name = "prop";
			this.prop.NameColumnText = " ";
			this.prop.ToolTipDisplayDelay = 3000;
			this.prop.ToolTipInitialDelay = 1000;
			this.prop.ToolTipReshowDelay = 1000;
			this.prop.ValueColumnText = " ";
			this.prop.PropertyChanged += new ValdeZa.SpeechExec.PropertyControls.Classes.ExecPropertyChangedEventHandler(this.prop_PropertyChanged);
			// 
			// btnAdd
			// 
			resources.ApplyResources(this.btnAdd, "btnAdd");
			this.btnAdd.Name = "btnAdd";
			// 
			// btnDelete
			// 
			resources.ApplyResources(this.btnDelete, "btnDelete");
			this.btnDelete.Name = "btnDelete";
			// 
			// panButtons.ClientArea
			// 
			this.panButtons.ClientArea.Controls.Add(this.btnDelete);
			this.panButtons.ClientArea.Controls.Add(this.btnAdd);
			resources.ApplyResources(this.panButtons, "panButtons");
			this.panButtons.Name = "panButtons";
			// 
			// VariableEditor
			// 
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.prop);
			this.Controls.Add(this.panButtons);
			this.Name = "VariableEditor";
			this.panButtons.ClientArea.ResumeLayout(false);
			this.panButtons.ClientArea.PerformLayout();
			this.ResumeLayout(false);

		}
		#endregion
		#endregion
	}
}
