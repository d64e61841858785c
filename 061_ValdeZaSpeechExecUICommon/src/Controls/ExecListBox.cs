using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;

namespace ValdeZa.SpeechExec.UICommon.Controls
{
	/// <summary>
	/// Summary description for ExecListBox.
	/// </summary>
	public class ExecListBox : ListBox
	{
		private ImageList     _myImageList;
		private System.ComponentModel.IContainer components;

		public ImageList ImageList
		{
			get { return _myImageList; }
			set { _myImageList = value; }
		}

		public ExecListBox()
		{
			Trace.LogEnter(nameof(ExecListBox), nameof(ExecListBox));
			_myImageList      = new ImageList();
			// OwnerDrawFixed routes every row through OnDrawItem, and all rows share one
			// ItemHeight.
			DrawMode = DrawMode.OwnerDrawFixed;
		}

		protected override void OnDrawItem(DrawItemEventArgs e)
		{
			e.DrawBackground();
			e.DrawFocusRectangle();

			if (Items.Count == 0)
			{
				// In case the ListBox is empty jump over this stuff
				return;
			}

			Rectangle rect  = e.Bounds;
			Size itemSize   = _myImageList.ImageSize;

			try 
			{
				// Items that are not ExecListBoxItem make this cast throw; the catch then draws
				// their ToString text without an icon.
				ExecListBoxItem item  = (ExecListBoxItem)Items[e.Index];

				if(item.ImageIndex != -1)
				{
					// Grows ItemHeight to the image height. In fixed mode this applies to every
					// row.
					if(ItemHeight < itemSize.Height)
						ItemHeight = itemSize.Height;
				
					_myImageList.Draw(e.Graphics,rect.Left,rect.Top,item.ImageIndex);
					// The text is shifted right by the image width so it starts beside the icon.
					e.Graphics.DrawString(item.Value.ToString(),e.Font,new SolidBrush(e.ForeColor),rect.Left + itemSize.Width,rect.Top);
				}
				else
				{
					e.Graphics.DrawString(item.Value.ToString(),e.Font,new SolidBrush(e.ForeColor),rect.Left,rect.Top);
				}
			}
			catch
			{
				// An index of -1 addresses no item, so the control's Text is drawn instead.
				if(e.Index != -1)
					e.Graphics.DrawString(Items[e.Index].ToString(),e.Font,new SolidBrush(e.ForeColor),rect.Left,rect.Top);
				else
					e.Graphics.DrawString(this.Text,e.Font,new SolidBrush(e.ForeColor),rect.Left,rect.Top);
			}

			base.OnDrawItem (e);
		}


		/// <summary> 
		/// Clean up any resources being used.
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

		#region Component Designer generated code
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			components = new System.ComponentModel.Container();
		}
		#endregion
	}
}
