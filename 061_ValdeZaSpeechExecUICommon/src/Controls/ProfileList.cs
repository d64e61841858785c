using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using Infragistics.Win.Misc;
using ValdeZa.SpeechExec.Common.SystemSettings;
using ValdeZa.SpeechExec.UICommon.UIHelper;
using ValdeZa.SpeechExec.UICommon.Resources;
using ValdeZa.SpeechExec.UICommon.Controls.SettingsClasses;
using ValdeZa.SpeechExec.UICommon.Forms.TemplateForms;
using SpExec.Common.Profiles;
using SpeechExec.Core.UI.WinForms.Styling;

namespace ValdeZa.SpeechExec.UICommon.Controls
{
	/// <summary>
	/// ProfileList
	/// User control operating on a ProfileCollection.
	/// <para>Has Add, Edit, and Delete buttons.</para>
	/// </summary>
	public class ProfileList : UserControl
	{
		// a combobox with profiles
		// a text field with the name of the default
		//    profile (in a groupbox with buttons)
		private System.Windows.Forms.ListBox lsList;

		private UltraPanel panSetAsDefaultControls;
		private UltraPanel panUpper;
		private UltraButton btnAdd;
		private UltraButton btnDelete;
		private UltraButton btnModify;
		private ExecUltraTextEditorCommonStyle txtDefault;
		private ExecUltraGroupBoxCommonStyle grpDefaultsControls;
		private UltraButton btnCopy;

		protected SpExec.Common.Profiles.ProfileCollection m_collProfiles;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;
		private UltraButton btnSetAsDefault;
		private bool _isLoading;
		private bool _setAsDefaultRegionVisible = false;

		protected bool m_canBeEmpty = true;
		private System.Windows.Forms.Panel panDummy;

		/// <summary>
		/// This is a default constructor for class.
		/// </summary>
		public ProfileList()
		{
			// LogEnter
			Trace.LogEnter("ProfileList", "ProfileList");

			// Both panels are undocked right after the designer layout and stay undocked until
			// OnLoad calls SetAsDefaultRegionVisible, so docking is applied once with the final
			// visibility.
			InitializeComponent();

			// undock panels temporarily
			panUpper.Dock = DockStyle.None;
			panSetAsDefaultControls.Dock = DockStyle.None;

			// signal that loader is active - prevents gui adjustment until load finished
			_isLoading = true;

			lsList.BackColor = Color.White;
			lsList.ForeColor = StyleConstants.DefaultForeColor;
			lsList.BorderStyle = BorderStyle.FixedSingle;

			// Gives the Set As Default button the link style used by the template forms instead of
			// the usual button look.
			TemplateFormWrapper.I.InitLinkButtonAppearance(btnSetAsDefault);
		}

		/// <summary>
		/// This event is specifically fired to request creation of a new item.
		/// </summary>
		public event AddProfileEventHandler AddProfileClick;

		/// <summary>
		/// This event is specifically fired to request modification of an existing item.
		/// </summary>
		public event EditProfileEventHandler EditProfileClick;

		/// <summary>
		/// This event is specifically fired to request deletion of an existing item.
		/// </summary>
		public event ProfileEventHandler DeleteProfileClick;

		/// <summary>
		/// This event is specifically fired to request defaulting of an existing item.
		/// </summary>
		public event ProfileEventHandler SetAsDefaultClick;

		/// <summary>
		/// This event is specifically fired whenever a profile gets added, modified or deleted.
		/// </summary>
		public event System.EventHandler ProfileSettingsChanged;

		/// <summary>
		/// Gets or sets whether profile collection can be empty.
		/// </summary>
		public bool CanBeEmpty
		{
			get
			{
				return m_canBeEmpty;
			}
			set
			{
				m_canBeEmpty = value;
			}
		}

		/// <summary>
		/// Gets or sets whether Copy button's visibility.
		/// </summary>
		public bool CopyEnabled
		{
			get
			{
				return btnCopy.Visible;
			}
			set
			{
				btnCopy.Visible = value;
			}
		}

		/// <summary>
		/// Sets whether or not the area with the default button and description are visible.
		/// </summary>
		public bool SetAsDefaultRegionVisible
		{
			get
			{
				return _setAsDefaultRegionVisible;
			}
			set
			{
				_setAsDefaultRegionVisible = value;
				// While loading only the flag is stored; OnLoad writes it again to apply the
				// layout once the control is loaded.
				if (!_isLoading)
				{
					panSetAsDefaultControls.Visible = _setAsDefaultRegionVisible;
					panSetAsDefaultControls.Dock = _setAsDefaultRegionVisible ? DockStyle.Bottom : DockStyle.None;

					// Resetting Dock to None and then to Fill makes panUpper refill the space the
					// bottom panel just took or gave back.
					panUpper.Dock = DockStyle.None;
					panUpper.Dock = DockStyle.Fill;
				}
			}
		}

		/// <summary>
		/// Sets the text that is used by the upper groupbox.
		/// </summary>
		public string DefaultProfileText
		{
			set
			{
				grpDefaultsControls.Text = value;
			}
		}

		/// <summary>
		/// Sets the text that is used in the default name textbox.
		/// </summary>
		[System.ComponentModel.EditorBrowsable(EditorBrowsableState.Never)]
		[System.ComponentModel.DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public string DefaultProfileName
		{
			get
			{
				return txtDefault.Text;
			}
			set
			{
				txtDefault.Text = value;
			}
		}

		/// <summary>
		/// Gets or sets the ProfileCollection.
		/// (displayed when control is loaded).
		/// </summary>
		[System.ComponentModel.Browsable(true)]
		[System.ComponentModel.ReadOnly(true)]
		public SpExec.Common.Profiles.ProfileCollection Profiles
		{
			get
			{
				// Created lazily, so the getter never returns null even before a collection is
				// assigned.
				if (m_collProfiles == null)
				{
					m_collProfiles = new SpExec.Common.Profiles.ProfileCollection();
				}
				return m_collProfiles;
			}
			set
			{
				m_collProfiles = value;
				// The list box holds copies of the items, so it must be rebound whenever the
				// collection is replaced or changed.
				rebindListControlDataSource();
				setButtonEnabledStates();
			}
		}

		/// <summary>
		/// This method alters GUI state according to actual list items
		/// </summary>
		private void rebindListControlDataSource()
		{
			Trace.LogEnter("ProfileList", "rebindListControlDataSource");

			//
			// Suspends redraw a bit - looks less flickering.
			//
			lsList.BeginUpdate();
			lsList.Items.Clear();
			lsList.Items.AddRange(Profiles.ToArray());
			lsList.EndUpdate();
		}

		#region overrideable UI methods
		/// <summary>
		/// This is the original inner event method being called when AddprofileClick event should be fired.
		/// Overriden method ensure that the method being shown will be this exact method (as signature is the same as used for specialized overrides).
		/// </summary>
		/// <param name="profile">Profile to copy, or null for a new profile.</param>
		protected void InnerOnAddProfileClick(SpExec.Common.Profiles.AuthorProfile profile)
		{
			Trace.LogEnter("ProfileList", "InnerOnAddProfileClick");

			// When user presses Add button, open Profile form using event.
			AddProfileEventArgs args = new AddProfileEventArgs();

			// copied profile
			if (profile != null)
			{
				// The clone gets a name from the TEXT_COPY_OF format and an empty password, so a
				// copy never carries over the source password.
				args.Profile = profile.Clone();
				args.Profile.CollectionKey = string.Format(UICommonStrings.TEXT_COPY_OF, profile.CollectionKey);
				((AuthorProfile) args.Profile).Password = "";
			}
			OnAddProfileClick(args);
		}

		/// <summary>
		/// This is the original inner event method being called when AddprofileClick event should be fired.
		/// Overriden method ensure that the method being shown will be this exact method (as signature is the same as used for specialized overrides).
		/// </summary>
		protected void InnerOnAddProfileClick()
		{
			Trace.LogEnter("ProfileList", "InnerOnAddProfileClick");
			InnerOnAddProfileClick(null);
		}

		/// <summary>
		/// "shortcut" method for UI-specific implementations.
		/// </summary>
		protected void InnerOnEditProfileClick()
		{
			Trace.LogEnter("ProfileList", "InnerOnEditProfileClick");
			EditProfileEventArgs args = new EditProfileEventArgs();
			OnEditProfileClick(args);
		}

		/// <summary>
		/// The virtual method to handle the event.
		/// </summary>
		/// <param name="e">An AddProflieEventArgs object, if user cancel operation then check this object is null or not.</param>
		protected virtual void OnAddProfileClick(AddProfileEventArgs e)
		{
			Trace.LogEnter("ProfileList", "OnAddProfileClick");
			if (AddProfileClick != null)
			{
				AddProfileClick(e);
			}
			// A handler cancels by setting Profile to null; with no handler a plain Add leaves
			// Profile null and nothing is added.
			if (e.Profile != null)
			{
				Profiles.Add(e.Profile);
				// Rebinding comes before the selection and the item count check, since both read
				// the list box rather than the collection.
				rebindListControlDataSource(); // = bind count in collection!

				setButtonEnabledStates();
				ListBoxHelper.selectFirstByString(lsList, e.Profile.ToString());
				// The first profile added to an empty list is made default automatically through
				// SetAsDefaultClick.
				if (lsList.Items.Count == 1)
				{
					OnSetAsDefault(e);
				}
				innerOnProfileSettingsChanged();
			}
		}

		/// <summary>
		/// Virtual method to handle Edit profile.
		/// </summary>
		/// <param name="e">EditProfileEventArgs which is input-output variable.</param>
		protected virtual void OnEditProfileClick(EditProfileEventArgs e)
		{
			Trace.LogEnter("ProfileList", "OnEditProfileClick");
			SpExec.Common.Profiles.ProfileBase profile = lsList.SelectedItem as SpExec.Common.Profiles.ProfileBase;
			// The index is kept so the edited profile is put back at the same position in the
			// collection.
			int index = lsList.SelectedIndex;

			// Edit also works with no profile selected (no exception).
			if (profile != null)
			{
				// The key is read before the event because the handler may rename the profile.
				string key = profile.CollectionKey;
				if (EditProfileClick != null)
				{
					e.Profile = profile;
					EditProfileClick(e);
				}
				// the key is read before the event, as it may be modified by the event handler.
				// if changed profile exists: 
				// e.Profile == null indicates that the user cancelled the edit profile operation.
				if (e.Profile != null)
				{
					// Removing by the old key and adding at the old index replaces the entry even
					// when the handler changed the key.
					Profiles.Remove(key);
					Profiles.Add(e.Profile, index);
					rebindListControlDataSource();
					innerOnProfileSettingsChanged();
					ListBoxHelper.selectFirstByString(lsList, e.Profile.ToString());

					// Ajust deflault profile to modified value if previous default profile parameter equals modified profile.
					if (string.Compare(key, DefaultProfileName, true) == 0 &&
						string.Compare(key, e.Profile.CollectionKey, true) != 0)
					{
						// The default follows a rename only when the edited profile was the
						// default, compared without case, and its key really changed.
						OnSetAsDefault(e);
					}
				}
			}
		}

		/// <summary>
		/// This method is called when one or more profiles get deleted.
		/// Its virtual to make it possible to implement specialized logic for profile processing the inheriting UI components.
		/// At least the event DeleteProfileClick should be fired once for each deleted profile to cause the
		/// "parent" form to do the same if required by the calling application.
		/// 
		/// In addition the method updates the UI and deletes profiles from the local
		/// collection (which HAS TO BE KEPT IN SYNCH WITH THE MODEL).
		/// </summary>
		protected virtual void OnDeleteProfileClick()
		{
			Trace.LogEnter("ProfileList", "OnDeleteProfileClick");

			// get index to select
			int selIndex = lsList.SelectedIndex;

			// remove SpeechExec Profile Collection items
			for (int i = 0; i < lsList.SelectedItems.Count; i++)
			{
				SpExec.Common.Profiles.ProfileBase p = lsList.SelectedItems[i] as SpExec.Common.Profiles.ProfileBase;

				if (p != null)
				{
					// Each deletion raises ProfileSettingsChanged and DeleteProfileClick once per
					// profile, before the list is rebound.
					Profiles.Remove(p.CollectionKey);
					innerOnProfileSettingsChanged();

					// call event object
					if (DeleteProfileClick != null)
					{
						ProfileEventArgs args = new ProfileEventArgs();
						args.Profile = p;
						DeleteProfileClick(this, args);
					}
				}
			}

			// update UI
			rebindListControlDataSource();
			setButtonEnabledStates();

			// We select the item before the deleted one, unless a profile of the
			// actual windows user exists; then that profile gets selected.

			int sel = selIndex - 1;
			// Uses the SpeechExec environment user name when it exists, otherwise the Windows user
			// name; both are lowered, though the match below ignores case anyway.
			string userLocalName = (SpeechExecEnvironment.I != null
										? SpeechExecEnvironment.I.UserName.ToLower() : Environment.UserName.ToLower());
			for (int i = 0; i < lsList.Items.Count; i++)
			{
				ProfileBase profile = lsList.Items[i] as ProfileBase;
				if (profile != null)
				{
					// workaround for gui updating
					if (string.Compare(profile.CollectionKey, userLocalName, true) == 0)
					{
						sel = i;
						break;
					}
				}
			}
			ListBoxHelper.safeSelectIndex(lsList, sel);
			// After a delete the newly selected profile is made default; if nothing ends up
			// selected, InnerSetAsDefault returns without raising events.
			InnerSetAsDefault();
		}

		/// <summary>
		/// Sets the selected profile as default profile in the collection.
		/// </summary>
		protected virtual void InnerSetAsDefault()
		{
			Trace.LogEnter("ProfileList", "InnerSetAsDefault");

			ProfileBase profile = lsList.SelectedItem as ProfileBase;

			if (profile == null)
			{
				// With no selection no events are raised at all.
				return;
			}

			ProfileEventArgs args = new ProfileEventArgs();
			args.Profile = profile;
			OnSetAsDefault(args);
			// A SetAsDefaultClick handler can set Cancel to stop the settings changed
			// notification.
			if (!args.Cancel)
			{
				innerOnProfileSettingsChanged();
			}
		}

		/// <summary>
		/// Method being called when SetAsDefaultClick event should be fired.
		/// Overriden method ensure that the method will be called automatically (as signature is the same as used for specialized overrides).
		/// </summary>
		/// <param name="e">ProfileEventArgs.</param>
		protected virtual void OnSetAsDefault(ProfileEventArgs e)
		{
			Trace.LogEnter("ProfileList", "OnSetAsDefault");
			if (SetAsDefaultClick != null)
			{
				SetAsDefaultClick(this, e);
			}
		}

		/// <summary>
		/// With this method we alter enabled states of buttons according to actual selection
		/// and also deal with restrictions regarding number of allowed profiles to stay on
		/// Note: If profile collection is set to "can't be empty" then the Delete button gets disabled
		/// in the case that there is only one profile left in the collection (even if user profile = "".
		/// </summary>
		protected virtual void setButtonEnabledStates()
		{
			Trace.LogEnter("ProfileList", "setButtonEnabledStates");
			// Delete needs exactly one selected item; with CanBeEmpty false it is also disabled
			// when one profile is left, so the list never becomes empty through this button.
			btnDelete.Enabled = (m_canBeEmpty || lsList.Items.Count > 1) && (lsList.SelectedItems.Count == 1);
			// Modify, Set As Default and Copy share one rule: exactly one selected item.
			btnModify.Enabled = btnSetAsDefault.Enabled = btnCopy.Enabled = (lsList.SelectedItems.Count == 1);
		}

		/// <summary>
		/// This is the original inner event method being called
		/// when ProfileSettingschanged event should be fired.
		/// Overriden method ensure that the method being shown will
		/// be this exact method (as signature is the same as used
		/// for specialized overrides).
		/// </summary>
		/// <param name="sender">Sender object.</param>
		/// <param name="e">System.EventArgs.</param>
		protected virtual void OnProfileSettingsChanged(object sender, EventArgs e)
		{
			Trace.LogEnter("ProfileList", "OnProfileSettingsChanged");

			if (ProfileSettingsChanged != null)
			{
				ProfileSettingsChanged(sender, e);
			}
		}

		#endregion

		#region form runtime eventhandlers

		/// <summary>
		/// Handles the OnLoad event.
		/// </summary>
		/// <param name="e">EventArgs.</param>
		protected override void OnLoad(EventArgs e)
		{
			base.OnLoad(e);

			// set visibility of SetAsDefault to release delayed GUI layouting
			_isLoading = false;
			// Writing the stored value back through the property applies the docking that was put
			// off while loading.
			SetAsDefaultRegionVisible = _setAsDefaultRegionVisible;
		}

		/// <summary>
		/// This is the method that triggers the event upstream.
		/// </summary>
		private void innerOnProfileSettingsChanged()
		{
			Trace.LogEnter("ProfileList", "innerOnProfileSettingsChanged");
			OnProfileSettingsChanged(this, System.EventArgs.Empty);
		}

		/// <summary>
		/// Handles lsList SelectedIndexChanged event.
		/// </summary>
		/// <param name="sender">Sender object.</param>
		/// <param name="e">System.EventArgs.</param>
		private void lsList_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			// LogEnter
			Trace.LogEnter("ProfileList", "lsList_SelectedIndexChanged");

			if (DesignMode)
			{
				return;
			}

			setButtonEnabledStates();
		}

		/// <summary>
		/// Handles the Click event of the Add button
		/// Adds a new local profile.
		/// </summary>
		/// <param name="sender">Sender object.</param>
		/// <param name="e">System.EventArgs.</param>
		private void btnAdd_Click(object sender, System.EventArgs e)
		{
			// LogEnter
			Trace.LogEnter("ProfileList", "btnAdd_Click");

			InnerOnAddProfileClick();
		}

		/// <summary>
		/// Handles the Click event of the Delete button.
		/// </summary>
		/// <param name="sender">Sender object.</param>
		/// <param name="e">System.EventArgs.</param>
		private void btnDelete_Click(object sender, System.EventArgs e)
		{
			// LogEnter
			Trace.LogEnter("ProfileList", "btnDelete_Click");

			// delete object
			OnDeleteProfileClick();
		}

		/// <summary>
		/// Handles the Click event of the Modify button.
		/// </summary>
		/// <param name="sender">Sender object.</param>
		/// <param name="e">System.EventArgs.</param>
		private void btnModify_Click(object sender, System.EventArgs e)
		{
			// LogEnter
			Trace.LogEnter("ProfileList", "btnModify_Click");

			InnerOnEditProfileClick();
		}

		/// <summary>
		/// Handles the Click event of the btnSetAsDefault button.
		/// </summary>
		/// <param name="sender">Sender object.</param>
		/// <param name="e">System.EventArgs.</param>
		private void btnSetAsDefault_Click(object sender, System.EventArgs e)
		{
			// LogEnter
			Trace.LogEnter("ProfileList", "btnSetAsDefault_Click");

			InnerSetAsDefault();
		}

		/// <summary>
		/// Handles the Click event of the Copy button.
		/// </summary>
		/// <param name="sender">Sender object.</param>
		/// <param name="e">System.EventArgs.</param>
		private void btnCopy_Click(object sender, System.EventArgs e)
		{
			// LogEnter
			Trace.LogEnter("ProfileList", "btnCopy_Click");
			SpExec.Common.Profiles.AuthorProfile authorProfile = lsList.SelectedItem as SpExec.Common.Profiles.AuthorProfile;
			// Copy works only on AuthorProfile items; any other profile type is ignored.
			if (authorProfile == null)
			{
				return;
			}
			InnerOnAddProfileClick(authorProfile);
		}

		/// <summary>
		/// Handles the DoubleClick event of the lsList.
		/// </summary>
		/// <param name="sender">Sender object.</param>
		/// <param name="e">System.EventArgs.</param>
		private void lsList_DoubleClick(object sender, System.EventArgs e)
		{
			// LogEnter
			Trace.LogEnter("ProfileList", "lsList_DoubleClick");

			// if an entry is selected and the mouse cursor is over 
			// the rectangle of the selected entry then we open
			// the "edit" dialog
			if (lsList.SelectedIndex > -1)
			{
				// A double click on empty space below the items would still report the old
				// selection, so the mouse position must fall inside that item's rectangle.
				if (lsList.GetItemRectangle(lsList.SelectedIndex).Contains(lsList.PointToClient(Control.MousePosition)))
				{
					InnerOnEditProfileClick();
				}
			}
		}

		#endregion

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		/// <param name="disposing"></param>
		protected override void Dispose( bool disposing )
		{
			// LogEnter
			Trace.LogEnter("ProfileList", "Dispose", "{0}", disposing);

			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Component Designer generated code

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ProfileList));
            Infragistics.Win.Appearance appearance = new Infragistics.Win.Appearance();
            this.lsList = new System.Windows.Forms.ListBox();
            this.panSetAsDefaultControls = new Infragistics.Win.Misc.UltraPanel();
            this.grpDefaultsControls = new ExecUltraGroupBoxCommonStyle();
            this.btnSetAsDefault = new Infragistics.Win.Misc.UltraButton();
            this.txtDefault = new ExecUltraTextEditorCommonStyle();
            this.panUpper = new Infragistics.Win.Misc.UltraPanel();
            this.panDummy = new System.Windows.Forms.Panel();
            this.btnCopy = new Infragistics.Win.Misc.UltraButton();
            this.btnAdd = new Infragistics.Win.Misc.UltraButton();
            this.btnModify = new Infragistics.Win.Misc.UltraButton();
            this.btnDelete = new Infragistics.Win.Misc.UltraButton();
            this.panSetAsDefaultControls.ClientArea.SuspendLayout();
            this.panSetAsDefaultControls.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grpDefaultsControls)).BeginInit();
            this.grpDefaultsControls.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtDefault)).BeginInit();
            this.panUpper.ClientArea.SuspendLayout();
            this.panUpper.SuspendLayout();
            this.panDummy.SuspendLayout();
            this.SuspendLayout();
            // 
            // lsList
            // 
            resources.ApplyResources(this.lsList, "lsList");
            this.lsList.Name = "lsList";
            this.lsList.SelectedIndexChanged += new System.EventHandler(this.lsList_SelectedIndexChanged);
            this.lsList.DoubleClick += new System.EventHandler(this.lsList_DoubleClick);
            // 
            // panSetAsDefaultControls.ClientArea
            // 
            this.panSetAsDefaultControls.ClientArea.Controls.Add(this.grpDefaultsControls);
            resources.ApplyResources(this.panSetAsDefaultControls, "panSetAsDefaultControls");
            this.panSetAsDefaultControls.Name = "panSetAsDefaultControls";
            // 
            // grpDefaultsControls
            // 
            resources.ApplyResources(this.grpDefaultsControls, "grpDefaultsControls");
            this.grpDefaultsControls.Controls.Add(this.btnSetAsDefault);
            this.grpDefaultsControls.Controls.Add(this.txtDefault);
            this.grpDefaultsControls.Name = "grpDefaultsControls";
            this.grpDefaultsControls.StyleLibraryName = "NEWSTYLESET";
            this.grpDefaultsControls.StyleSetName = "ULTRAGRPBOX";
            // 
            // btnSetAsDefault
            // 
            resources.ApplyResources(this.btnSetAsDefault, "btnSetAsDefault");
            this.btnSetAsDefault.Name = "btnSetAsDefault";
            this.btnSetAsDefault.Click += new System.EventHandler(this.btnSetAsDefault_Click);
            // 
            // txtDefault
            // 
            resources.ApplyResources(this.txtDefault, "txtDefault");
            appearance.Cursor = System.Windows.Forms.Cursors.Arrow;
            this.txtDefault.Appearance = appearance;
            this.txtDefault.BorderStyle = Infragistics.Win.UIElementBorderStyle.Solid;
            this.txtDefault.Cursor = System.Windows.Forms.Cursors.Arrow;
            this.txtDefault.Name = "txtDefault";
            this.txtDefault.ReadOnly = true;
            this.txtDefault.StyleLibraryName = "NEWSTYLESET";
            this.txtDefault.StyleSetName = "ULTRATEXTEDITOR";
            this.txtDefault.TabStop = false;
            // 
            // panUpper.ClientArea
            // 
            this.panUpper.ClientArea.Controls.Add(this.panDummy);
            this.panUpper.ClientArea.Controls.Add(this.btnCopy);
            this.panUpper.ClientArea.Controls.Add(this.btnAdd);
            this.panUpper.ClientArea.Controls.Add(this.btnModify);
            this.panUpper.ClientArea.Controls.Add(this.btnDelete);
            resources.ApplyResources(this.panUpper, "panUpper");
            this.panUpper.Name = "panUpper";
            // 
            // panDummy
            // 
            resources.ApplyResources(this.panDummy, "panDummy");
            this.panDummy.Controls.Add(this.lsList);
            this.panDummy.Name = "panDummy";
            // 
            // btnCopy
            // 
            resources.ApplyResources(this.btnCopy, "btnCopy");
            this.btnCopy.Name = "btnCopy";
            this.btnCopy.Click += new System.EventHandler(this.btnCopy_Click);
            // 
            // btnAdd
            // 
            resources.ApplyResources(this.btnAdd, "btnAdd");
            this.btnAdd.Name = "btnAdd";
            this.btnAdd.Click += new System.EventHandler(this.btnAdd_Click);
            // 
            // btnModify
            // 
            resources.ApplyResources(this.btnModify, "btnModify");
            this.btnModify.Name = "btnModify";
            this.btnModify.Click += new System.EventHandler(this.btnModify_Click);
            // 
            // btnDelete
            // 
            resources.ApplyResources(this.btnDelete, "btnDelete");
            this.btnDelete.Name = "btnDelete";
            this.btnDelete.Click += new System.EventHandler(this.btnDelete_Click);
            // 
            // ProfileList
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.panUpper);
            this.Controls.Add(this.panSetAsDefaultControls);
            this.Name = "ProfileList";
            this.panSetAsDefaultControls.ClientArea.ResumeLayout(false);
            this.panSetAsDefaultControls.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.grpDefaultsControls)).EndInit();
            this.grpDefaultsControls.ResumeLayout(false);
            this.grpDefaultsControls.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtDefault)).EndInit();
            this.panUpper.ClientArea.ResumeLayout(false);
            this.panUpper.ResumeLayout(false);
            this.panDummy.ResumeLayout(false);
            this.ResumeLayout(false);

		}

		#endregion
	}

	/// <summary>
	/// Used for events regarding the add, edit, and delete button.
	/// </summary>
	[System.Runtime.InteropServices.ComVisible(false)]
	public class ProfileEventArgs : System.ComponentModel.CancelEventArgs
	{
		/// <summary>
		/// Property - Profile is the profile being generated/modified.
		/// </summary>
		public SpExec.Common.Profiles.ProfileBase Profile;
	}

	/// <summary>
	/// Used in relation to an AddProfileButton click. This inherits in from
	/// the SpeechProfileEventArgs because the AddProfileButton needs a way
	/// to send the new profile name back to the calling program.
	/// </summary>
	[System.Runtime.InteropServices.ComVisible(false)]
	public class AddProfileEventArgs : ProfileEventArgs
	{
	}

	/// <summary>
	/// Used in relation to an AddProfileButton click. This inherits in from
	/// the SpeechProfileEventArgs because the AddProfileButton needs a way
	/// to send the new profile name back to the calling program.
	/// </summary>
	[System.Runtime.InteropServices.ComVisible(false)]
	public class CancelAddProfileEventArgs
	{
		/// <summary>
		/// Property - to indicate cancell of operation has been requested.
		/// </summary>
		public bool Cancel;

		/// <summary>
		/// Property - to return user name of the new profile.
		/// </summary>
		public string Name;

		/// <summary>
		/// Property - ID of the AuthorProfile if user wants to edit.
		/// </summary>
		public string EditedID;

		/// <summary>
		/// A constructor.
		/// </summary>
		/// <param name="bCancel">A boolean as cancel.</param>
		public CancelAddProfileEventArgs(bool bCancel)
		{
			// LogEnter
			Trace.LogEnter("CancelAddProfileEventArgs", "CancelAddProfileEventArgs", "{0}", bCancel);

			Cancel = bCancel;
		}

		/// <summary>
		/// A constructor.
		/// </summary>
		/// <param name="bCancel">A boolean as cancel.</param>
		/// <param name="sName">A string as name.</param>
		public CancelAddProfileEventArgs(bool bCancel, string sName) : this(bCancel)
		{
			// LogEnter
			Trace.LogEnter("CancelAddProfileEventArgs", "CancelAddProfileEventArgs", "{0}, {1}", bCancel, sName);

			Name = sName;
		}
	}

	/// <summary>
	/// Used in relation to an AddProfileButton click. This inherits in from
	/// the SpeechProfileEventArgs because the AddProfileButton needs a way
	/// to send the new profile name back to the calling program.
	/// </summary>
	[System.Runtime.InteropServices.ComVisible(false)]
	public class EditProfileEventArgs : AddProfileEventArgs
	{
		/// <summary>
		/// A parameterless constructor.
		/// </summary>
		public EditProfileEventArgs()
		{
			// LogEnter
			Trace.LogEnter("EditProfileEventArgs", "EditProfileEventArgs");
		}
	}
}
