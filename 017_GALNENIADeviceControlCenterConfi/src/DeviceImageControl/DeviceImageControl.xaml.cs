/*
 * A user control that shows a device image and turns left clicks on it into ButtonClick events.
 * Outside design mode, each instance registers with one static manager when loaded and unregisters
 * when unloaded. A click position is scaled to fractions of the image size and hit-tested by that
 * manager. When the manager reports a hit, the button and event IDs it returns are passed to
 * subscribers.
 */
namespace GALNENIA.DeviceControlCenter.Configuration.DeviceImageControl
{
    using System.ComponentModel;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Input;
    using GALNENIA.Common.Logger;

    public delegate void ButtonClickEventHandler(object sender, ButtonClickEventArgs e);

    public partial class DeviceImageControl : UserControl
    {
        public event ButtonClickEventHandler ButtonClick;

        public DeviceImageControl()
        {
            InitializeComponent();
        }

        /// <summary>
        /// The manager is created once per type, before any instance or static member is used, so
        /// every control shares the same hit-test data and registration list.
        /// </summary>
        static DeviceImageControl()
        {
            DeviceImageControl.Manager = new DeviceImageControlManager();
        }

        public static DeviceImageControlManager Manager
        {
            get;
            private set;
        }

        protected override void OnInitialized(System.EventArgs e)
        {
            Trace.LogEnter("DeviceImageControl", "OnInitialized");

            base.OnInitialized(e);

            // Registration follows the Loaded and Unloaded events rather than construction, so a
            // control that is loaded again registers again.
            this.Loaded += this.DeviceImageControl_Loaded;
            this.Unloaded += this.DeviceImageControl_Unloaded;
        }

        private void DeviceImageControl_Loaded(object sender, RoutedEventArgs e)
        {
            Trace.LogEnter("DeviceImageControl", "DeviceImageControl_Loaded");

            // The designer also raises Loaded, so this check keeps designer previews away from the
            // shared manager.
            if (!DesignerProperties.GetIsInDesignMode(this))
            {
                DeviceImageControl.Manager.RegisterControl(this);
            }
        }

        private void DeviceImageControl_Unloaded(object sender, RoutedEventArgs e)
        {
            Trace.LogEnter("DeviceImageControl", "DeviceImageControl_Unloaded");

            if (!DesignerProperties.GetIsInDesignMode(this))
            {
                DeviceImageControl.Manager.UnregisterControl(this);
            }
        }

        private void DeviceImage_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            Trace.LogEnter("DeviceImageControl", "DeviceImage_MouseLeftButtonDown");

            Point p = e.GetPosition(this.DeviceImage);
            // Dividing by the rendered size makes the hit test independent of scaling: a click at
            // (50, 30) on an image 200 wide and 120 high gives x = 0.25 and y = 0.25.
            double x = p.X / this.DeviceImage.ActualWidth;
            double y = p.Y / this.DeviceImage.ActualHeight;

            string buttonId, eventId;
            if (DeviceImageControl.Manager.ButtonHitTest(x, y, out buttonId, out eventId))
            {
                // The handler is copied to a local so that a subscriber removed between the null
                // check and the call cannot cause a null invocation.
                ButtonClickEventHandler handler = this.ButtonClick;
                if (handler != null)
                    handler(sender, new ButtonClickEventArgs() { ButtonId = buttonId, EventId = eventId });
            }

            // The click is marked handled whether or not a button was hit, so it does not bubble
            // to parent elements.
            e.Handled = true;
        }
    }
}
