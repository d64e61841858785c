/*
 * Shows a message dialog that can close itself after a countdown. The window uses a new
 * AutoDismissVM as its data context and forwards the dismiss time to it, and a one-second
 * DispatcherTimer counts that view model's remaining time down. Callers set the text, image,
 * button texts and visibility through write-through properties. They must set the dismiss time
 * before showing the dialog, because the timer starts only at show time, and only when time
 * remains.
 */
using System.Drawing;
using SpExec.Core.UI.Wpf.Windows;
using System;
using System.Windows.Markup;
using System.Windows.Controls;
using System.Diagnostics.CodeAnalysis;
using System.Windows.Interop;
using System.Windows.Media.Imaging;
using System.Windows.Threading;

namespace ValdeZa.SpeechExec.DPM.Windows
{
    /// <summary>
    /// Interaction logic for WndAutoDismiss.xaml
    /// </summary>
    public partial class WndAutoDismiss : WndBase
    {
        #region Variables
        DispatcherTimer _closingTimer;
        AutoDismissVM _vm = null;
        #endregion

        #region Constructor
        public WndAutoDismiss()
        {
            InitializeComponent();
            _vm = new AutoDismissVM();
            DataContext = _vm;

            _closingTimer = new DispatcherTimer();
            // Ticks once per second, so RemainingTime counts in seconds.
            _closingTimer.Interval = new TimeSpan(0, 0, 1);
            _closingTimer.Tick += new EventHandler(_closingTimer_Tick);
        }
        #endregion

        #region Public Properties
        public int AutoDismissTimeInSeconds {
            get {
                return _vm.AutoDismissTime;
            }
            set
            {
                _vm.AutoDismissTime = value;
            }

        }

        public string Text
        {
            set
            {
                // The string is passed through DpmUIResourceBinding before display, while Content
                // below writes the same label unwrapped, so whichever is set last wins.
                txtText.Content = new Resources.DpmUIResourceBinding(value).ProvideValue(null);
            }
        }

        public Object Content
        {
            set
            {
                txtText.Content = value;
            }
        }

        public Icon Image
        {
            set
            {
                // Converts the WinForms icon to a WPF image source through a GDI bitmap handle; a
                // null icon throws NullReferenceException.
                this.img.Source = Imaging.CreateBitmapSourceFromHBitmap(value.ToBitmap().GetHbitmap(), IntPtr.Zero, System.Windows.Int32Rect.Empty, BitmapSizeOptions.FromEmptyOptions());
            }
        }

        public string OKButtonText
        {
            get
            {
                return this.btnOk.Content as string;
            }
            set
            {
                this.btnOk.Content = value;
            }
        }

        public bool IsOKButtonVisible
        {
            get
            {
                return this.btnOk.Visibility == System.Windows.Visibility.Visible;
            }
            set
            {
                this.btnOk.Visibility = value ? System.Windows.Visibility.Visible : System.Windows.Visibility.Collapsed;
            }
        }

        public bool IsCancelButtonVisible
        {
            get
            {
                return this.btnCancel.Visibility == System.Windows.Visibility.Visible;
            }
            set
            {
                this.btnCancel.Visibility = value ? System.Windows.Visibility.Visible : System.Windows.Visibility.Collapsed;
            }
        }
        #endregion

        #region Private Methods

        void _closingTimer_Tick(object sender, EventArgs e)
        {
            // Post-decrement tests the old value, so the dialog closes one tick after the count
            // reaches zero: starting at 3, the ticks leave 2, 1 and 0, and the fourth tick closes
            // it, leaving -1. Each decrement goes through the property setter, so a bound
            // countdown display updates.
            if (_vm.RemainingTime-- == 0)
            {
                this._closingTimer.Stop();
                this.Close();
            }
        }

        protected override bool? BaseWpfShowDialog()
        {


            if (Title == typeof(WndAutoDismiss).Name && Owner != null)
            {
                //When not set by developer take the title from the owner since WPF does not take the owner title
                Title = Owner.Title;
            }

            if (_vm.RemainingTime > 0)
            {
                _closingTimer.Start();
            }
            return base.BaseWpfShowDialog();
        }
        #endregion 
    }
}
