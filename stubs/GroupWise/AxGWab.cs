// Stand-in for the GroupWise address book ActiveX control (AxGWABLib.AxGWab of the GWABLib type library): a plain
// control; with no GroupWise client there is no address book, so no address is ever picked in it.
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace GWABLib
{
    public enum TargetTypeConstants { gwToAll = 0 }
}

namespace AxGWABLib
{
    public class AxGWab : Control, ISupportInitialize
    {
        /// <summary>Raised when addresses are picked in the address book (never, here).</summary>
        public event EventHandler OkClick;

        public AxHost.State OcxState { get; set; }

        public new bool RightToLeft { get; set; }

        /// <summary>The number of addresses picked for the target: none.</summary>
        public int TargetType(GWABLib.TargetTypeConstants target)
        {
            return 0;
        }

        public string EMailAddress(short index)
        {
            throw new ArgumentOutOfRangeException(nameof(index), "No address was picked in the address book.");
        }

        public void BeginInit() { }

        public void EndInit() { }
    }
}
