/*
 * A dialog that asks for one line of text and shows the item name as its title and label. Its OK
 * button is enabled only while the text is non-empty, unless EnableEmptyText allows empty input.
 * Every path that can change this state ends in EnableControls.
 */
using System;
using System.Windows.Forms;
using GALNENIA.Common.Logger;

namespace GALNENIA.RemoteDeviceManagement.Common
{
  public partial class TextInputForm : FormBase
  {
    bool _EnableEmptyText;

    public TextInputForm(String itemName)
    {
      Trace.LogEnter("TextInputForm", "ctor", null, itemName);
      InitializeComponent();
      this.Text = itemName;
      // The '&' makes the name's first character an access key; pressing it focuses InputTxt, the
      // next control in tab order.
      this.ItemNameLbl.Text = "&" + itemName;
      this._EnableEmptyText = false;
      this.EnableControls();
    }

    public String InputText
    {
      get
      {
        Trace.LogEnter("TextInputForm", "get_InputText");
        return this.InputTxt.Text;
      }
      set
      {
        Trace.LogEnter("TextInputForm", "set_InputText");
        this.InputTxt.Text = value;
      }
    }

    public bool EnableEmptyText
    {
      get
      {
        Trace.LogEnter("TextInputForm", "get_EnableEmptyText");
        return this._EnableEmptyText;
      }
      set
      {
        Trace.LogEnter("TextInputForm", "set_EnableEmptyText");
        this._EnableEmptyText = value;
        this.EnableControls();
      }
    }

    private void InputTxt_TextChanged(object sender, EventArgs e)
    {
      Trace.LogEnter("TextInputForm", "InputTxt_TextChanged");
      this.EnableControls();
    }

    private void EnableControls()
    {
      Trace.LogEnter("TextInputForm", "EnableControls");
      if (this._EnableEmptyText)
      {
        this.OKBtn.Enabled = true;
      }
      else
      {
        // Whitespace counts as text, so a single space enables OK.
        this.OKBtn.Enabled = (this.InputTxt.TextLength > 0);
      }
    }
  }
}
