/*
 * Provides a modal address-book picker. The caller fills it through AddItem with display texts and
 * e-mail addresses. The user picks an entry in a sorted list, sees its name split into first and
 * last name plus its address, and appends that address to the To, Cc or Bcc box. The caller reads
 * strTo, strCc and strBcc, which read and write the text boxes directly, after the dialog closes
 * with OK.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Windows.Forms;
using ValdeZa.SpeechExec.UICommon.Forms;

namespace ValdeZa.SpeechExec.Delivery.Forms
{
	/// <summary>
	/// Zusammenfassung für NotesAddressBook.
	/// </summary>
	public class NotesAddressBook : FrmBase
    {
		/// <summary>
		/// Maps each e-mail address to the display text shown in the list; the selection handler
		/// reverse-looks-up the address from the selected text.
		/// </summary>
		private Hashtable m_hashItems;
		private System.Windows.Forms.Button m_btAddTo;
		private System.Windows.Forms.Button m_btAddCc;
		private System.Windows.Forms.Button m_btAddBcc;
		private System.Windows.Forms.TextBox m_tBTo;
		private System.Windows.Forms.TextBox m_tbCc;
		private System.Windows.Forms.TextBox m_tbBcc;
		private System.Windows.Forms.ListBox m_lbAdressItems;
		private System.Windows.Forms.Button m_btOK;
		private System.Windows.Forms.Button m_btCancel;
		private System.Windows.Forms.GroupBox m_gBDetail;
		private System.Windows.Forms.Label m_lbEmailv;
		private System.Windows.Forms.Label m_lbLastv;
		private System.Windows.Forms.Label m_lbFirstv;
		private System.Windows.Forms.Label m_lbEmail;
		private System.Windows.Forms.Label m_lbLast;
		private System.Windows.Forms.Label m_lbFirst;
		/// <summary>
		/// Erforderliche Designervariable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		public string strTo
		{
			get {
				return this.m_tBTo.Text;
			}
			set {
				m_tBTo.Text = value;
			}
		}

		public string strCc
		{
			get {
				return this.m_tbCc.Text;
			}
			set {
				m_tbCc.Text = value;
			}
		}

		public string strBcc
		{
			get {
				return this.m_tbBcc.Text;
			}
			set {
				m_tbBcc.Text = value;
			}
		}

		public NotesAddressBook()
		{
			Trace.LogEnter("NotesAddressBook", "NotesAddressBook");
			//
			// Erforderlich für die Windows Form-Designerunterstützung
			//
			InitializeComponent();
			m_hashItems = new Hashtable();

		}


		public void AddItem(string strItem,string strEmail)
		{
			Trace.LogEnter("NotesAddressBook", "AddItem", "{0}, {1}", strItem, strEmail);
			m_lbAdressItems.Items.Add(strItem);
			// Keys are addresses, so adding the same address twice makes Hashtable.Add throw an
			// ArgumentException.
			m_hashItems.Add(strEmail,strItem);
			// The list is sorted, so index 0 is the alphabetically first entry, not the new one:
			// adding "Smith, Ann" after "Brown, Bo" keeps "Brown, Bo" selected.
			m_lbAdressItems.SelectedIndex = 0;
		}

		private void m_btOK_Click(object sender, System.EventArgs e)
		{
			Trace.LogEnter("NotesAddressBook", "m_btOK_Click");
			this.DialogResult = DialogResult.OK;
			Close();
		}

		private void m_btCancel_Click(object sender, System.EventArgs e)
		{
			Trace.LogEnter("NotesAddressBook", "m_btCancel_Click");
			this.DialogResult = DialogResult.Cancel;
			Close();
		}

		/// <summary>
		/// Splits the display text at the first comma only, as last name then first name: "Doe,
		/// John A." gives last "Doe" and first "John A."; text without a comma is all last name
		/// with an empty first name.
		/// </summary>
		private void m_lbAdressItems_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			Trace.LogEnter("NotesAddressBook", "m_lbAdressItems_SelectedIndexChanged");
			char[] ncDelimiter = {','};
			string value = this.m_lbAdressItems.GetItemText(m_lbAdressItems.SelectedItem);
			string[] parts = value.Split(ncDelimiter,2);
			m_lbFirstv.Text = (parts.Length > 1) ? parts[1].Trim() : "";
			m_lbLastv.Text = parts[0].Trim();
			m_lbEmailv.Text = GetItem(value); 
		}

		/// <summary>
		/// Scans every entry for a display text equal to strValue and returns its address; with no
		/// match it returns "-", and if several addresses share one display text, the one
		/// enumerated last wins.
		/// </summary>
		private string GetItem (string strValue)
		{
			Trace.LogEnter("NotesAddressBook", "GetItem", "{0}", strValue);
			string strItem = "-";
			IDictionaryEnumerator en = m_hashItems.GetEnumerator();
			while (en.MoveNext())
			{
				if(en.Value.ToString().Equals(strValue))
				{
					strItem = en.Key.ToString();
				}

			}
			return strItem;
		}

		/// <summary>
		/// Appends the shown address with "; " between entries: an empty box plus "a@x" gives
		/// "a@x", then "b@y" gives "a@x; b@y"; the Cc and Bcc handlers work the same way.
		/// </summary>
		private void m_btAddTo_Click(object sender, System.EventArgs e)
		{
			Trace.LogEnter("NotesAddressBook", "m_btAddTo_Click");
			if(m_tBTo.Text.ToString().Equals(""))
			{
				m_tBTo.Text = this.m_lbEmailv.Text.ToString();
			}
			
			else
			{
				m_tBTo.Text += "; " + this.m_lbEmailv.Text.ToString();
			}
			strTo =  m_tBTo.Text.ToString();

		}

		private void m_btAddCc_Click(object sender, System.EventArgs e)
		{
			Trace.LogEnter("NotesAddressBook", "m_btAddCc_Click");
			if(m_tbCc.Text.ToString().Equals(""))
			{
				m_tbCc.Text = this.m_lbEmailv.Text.ToString();
			}
			
			else
			{
				m_tbCc.Text += "; " + this.m_lbEmailv.Text.ToString();
			}
			strCc =  m_tbCc.Text.ToString();
		}

		private void m_btAddBcc_Click(object sender, System.EventArgs e)
		{
			Trace.LogEnter("NotesAddressBook", "m_btAddBcc_Click");
			if(m_tbBcc.Text.ToString().Equals(""))
			{
				m_tbBcc.Text = this.m_lbEmailv.Text.ToString();
			}
			else
			{
				m_tbBcc.Text += "; " + this.m_lbEmailv.Text.ToString();
			}
			strBcc =  m_tbBcc.Text.ToString();
		}

		/// <summary>
		/// Die verwendeten Ressourcen bereinigen.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Vom Windows Form-Designer generierter Code
		/// <summary>
		/// Erforderliche Methode für die Designerunterstützung. 
		/// Der Inhalt der Methode darf nicht mit dem Code-Editor geändert werden.
		/// </summary>

		private void InitializeComponent()
		{
			this.m_lbAdressItems = new System.Windows.Forms.ListBox();
			this.m_btAddTo = new System.Windows.Forms.Button();
			this.m_btAddCc = new System.Windows.Forms.Button();
			this.m_btAddBcc = new System.Windows.Forms.Button();
			this.m_tBTo = new System.Windows.Forms.TextBox();
			this.m_tbCc = new System.Windows.Forms.TextBox();
			this.m_tbBcc = new System.Windows.Forms.TextBox();
			this.m_btOK = new System.Windows.Forms.Button();
			this.m_btCancel = new System.Windows.Forms.Button();
			this.m_gBDetail = new System.Windows.Forms.GroupBox();
			this.m_lbEmailv = new System.Windows.Forms.Label();
			this.m_lbLastv = new System.Windows.Forms.Label();
			this.m_lbFirstv = new System.Windows.Forms.Label();
			this.m_lbEmail = new System.Windows.Forms.Label();
			this.m_lbLast = new System.Windows.Forms.Label();
			this.m_lbFirst = new System.Windows.Forms.Label();
			this.m_gBDetail.SuspendLayout();
			this.SuspendLayout();
			// 
			// m_lbAdressItems
			// 
			this.m_lbAdressItems.Location = new System.Drawing.Point(20, 24);
			this.m_lbAdressItems.Name = "m_lbAdressItems";
			this.m_lbAdressItems.Size = new System.Drawing.Size(144, 186);
			this.m_lbAdressItems.Sorted = true;
			this.m_lbAdressItems.TabIndex = 0;
			this.m_lbAdressItems.SelectedIndexChanged += new System.EventHandler(this.m_lbAdressItems_SelectedIndexChanged);
			// 
			// m_btAddTo
			// 
			this.m_btAddTo.Location = new System.Drawing.Point(20, 231);
			this.m_btAddTo.Name = "m_btAddTo";
			this.m_btAddTo.Size = new System.Drawing.Size(144, 24);
			this.m_btAddTo.TabIndex = 7;
			this.m_btAddTo.Text = "Add To";
			this.m_btAddTo.Click += new System.EventHandler(this.m_btAddTo_Click);
			// 
			// m_btAddCc
			// 
			this.m_btAddCc.Location = new System.Drawing.Point(20, 259);
			this.m_btAddCc.Name = "m_btAddCc";
			this.m_btAddCc.Size = new System.Drawing.Size(144, 24);
			this.m_btAddCc.TabIndex = 8;
			this.m_btAddCc.Text = "Add Cc";
			this.m_btAddCc.Click += new System.EventHandler(this.m_btAddCc_Click);
			// 
			// m_btAddBcc
			// 
			this.m_btAddBcc.Location = new System.Drawing.Point(20, 287);
			this.m_btAddBcc.Name = "m_btAddBcc";
			this.m_btAddBcc.Size = new System.Drawing.Size(144, 24);
			this.m_btAddBcc.TabIndex = 9;
			this.m_btAddBcc.Text = "Add Bcc";
			this.m_btAddBcc.Click += new System.EventHandler(this.m_btAddBcc_Click);
			// 
			// m_tBTo
			// 
			this.m_tBTo.Location = new System.Drawing.Point(176, 233);
			this.m_tBTo.Name = "m_tBTo";
			this.m_tBTo.Size = new System.Drawing.Size(352, 20);
			this.m_tBTo.TabIndex = 10;
			// 
			// m_tbCc
			// 
			this.m_tbCc.Location = new System.Drawing.Point(176, 261);
			this.m_tbCc.Name = "m_tbCc";
			this.m_tbCc.Size = new System.Drawing.Size(352, 20);
			this.m_tbCc.TabIndex = 11;
			// 
			// m_tbBcc
			// 
			this.m_tbBcc.Location = new System.Drawing.Point(176, 289);
			this.m_tbBcc.Name = "m_tbBcc";
			this.m_tbBcc.Size = new System.Drawing.Size(352, 20);
			this.m_tbBcc.TabIndex = 12;
			// 
			// m_btOK
			// 
			this.m_btOK.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.m_btOK.Location = new System.Drawing.Point(368, 316);
			this.m_btOK.Name = "m_btOK";
			this.m_btOK.Size = new System.Drawing.Size(75, 23);
			this.m_btOK.TabIndex = 13;
			this.m_btOK.Text = "OK";
			this.m_btOK.Click += new System.EventHandler(this.m_btOK_Click);
			// 
			// m_btCancel
			// 
			this.m_btCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.m_btCancel.Location = new System.Drawing.Point(448, 316);
			this.m_btCancel.Name = "m_btCancel";
			this.m_btCancel.Size = new System.Drawing.Size(75, 23);
			this.m_btCancel.TabIndex = 14;
			this.m_btCancel.Text = "Cancel";
			this.m_btCancel.Click += new System.EventHandler(this.m_btCancel_Click);
			// 
			// m_gBDetail
			// 
			this.m_gBDetail.Controls.Add(this.m_lbEmailv);
			this.m_gBDetail.Controls.Add(this.m_lbLastv);
			this.m_gBDetail.Controls.Add(this.m_lbFirstv);
			this.m_gBDetail.Controls.Add(this.m_lbEmail);
			this.m_gBDetail.Controls.Add(this.m_lbLast);
			this.m_gBDetail.Controls.Add(this.m_lbFirst);
			this.m_gBDetail.Location = new System.Drawing.Point(176, 24);
			this.m_gBDetail.Name = "m_gBDetail";
			this.m_gBDetail.Size = new System.Drawing.Size(352, 188);
			this.m_gBDetail.TabIndex = 15;
			this.m_gBDetail.TabStop = false;
			this.m_gBDetail.Text = "Detail";
			// 
			// m_lbEmailv
			// 
			this.m_lbEmailv.Location = new System.Drawing.Point(12, 144);
			this.m_lbEmailv.Name = "m_lbEmailv";
			this.m_lbEmailv.Size = new System.Drawing.Size(332, 16);
			this.m_lbEmailv.TabIndex = 12;
			// 
			// m_lbLastv
			// 
			this.m_lbLastv.Location = new System.Drawing.Point(12, 92);
			this.m_lbLastv.Name = "m_lbLastv";
			this.m_lbLastv.Size = new System.Drawing.Size(332, 16);
			this.m_lbLastv.TabIndex = 11;
			// 
			// m_lbFirstv
			// 
			this.m_lbFirstv.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.m_lbFirstv.Location = new System.Drawing.Point(12, 44);
			this.m_lbFirstv.Name = "m_lbFirstv";
			this.m_lbFirstv.Size = new System.Drawing.Size(332, 16);
			this.m_lbFirstv.TabIndex = 10;
			// 
			// m_lbEmail
			// 
			this.m_lbEmail.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.m_lbEmail.Location = new System.Drawing.Point(12, 128);
			this.m_lbEmail.Name = "m_lbEmail";
			this.m_lbEmail.Size = new System.Drawing.Size(96, 16);
			this.m_lbEmail.TabIndex = 9;
			this.m_lbEmail.Text = "Email Address:";
			// 
			// m_lbLast
			// 
			this.m_lbLast.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.m_lbLast.Location = new System.Drawing.Point(12, 76);
			this.m_lbLast.Name = "m_lbLast";
			this.m_lbLast.Size = new System.Drawing.Size(76, 16);
			this.m_lbLast.TabIndex = 8;
			this.m_lbLast.Text = "Last Name:";
			// 
			// m_lbFirst
			// 
			this.m_lbFirst.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.m_lbFirst.Location = new System.Drawing.Point(12, 28);
			this.m_lbFirst.Name = "m_lbFirst";
			this.m_lbFirst.Size = new System.Drawing.Size(76, 16);
			this.m_lbFirst.TabIndex = 7;
			this.m_lbFirst.Text = "First Name:";
			// 
			// NotesAddressBook
			// 
			this.AcceptButton = this.m_btOK;
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.CancelButton = this.m_btCancel;
			this.ClientSize = new System.Drawing.Size(546, 352);
			this.Controls.Add(this.m_gBDetail);
			this.Controls.Add(this.m_btCancel);
			this.Controls.Add(this.m_btOK);
			this.Controls.Add(this.m_tbBcc);
			this.Controls.Add(this.m_tbCc);
			this.Controls.Add(this.m_tBTo);
			this.Controls.Add(this.m_btAddBcc);
			this.Controls.Add(this.m_btAddCc);
			this.Controls.Add(this.m_btAddTo);
			this.Controls.Add(this.m_lbAdressItems);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			this.Name = "NotesAddressBook";
			this.Text = "NotesAddressBook";
			this.m_gBDetail.ResumeLayout(false);
			this.ResumeLayout(false);
			this.PerformLayout();

		}
        #endregion
    }
}
