/*
 * Modal dialog that asks the user to pick one of several buttons and returns the Id of the chosen
 * one. TaskWindowParams carries the message type, the text, the button descriptors, a cancel Id
 * and an optional default Id. Show builds the window, sets the icon and message, blocks until the
 * window closes, and returns ReturnValue. The buttons are bound from XAML through an
 * ObjectDataProvider resource that points at this window and calls GetButtonListSource. A button
 * click returns that button's Tag, Enter returns the default Id if one is set, and Escape or any
 * other close returns the cancel Id.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Data;
using System.Windows.Media.Imaging;
using GALNENIA.Common.UI;
using GALNENIA.Common.Logger;

namespace GALNENIA.RemoteDeviceManagement.ManagementConsole
{
    public class TaskWindowButtonDescriptor
    {
        public string Title { get; set; }
        public string Description { get; set; }
        public string Id { get; set; }
        public string Tooltip { get; set; }

        /// <summary>
        /// Lets the view show a tooltip only when there is text for it.
        /// </summary>
        public bool HasTooltip { get { return !string.IsNullOrEmpty(Tooltip); } }
    }

    public class TaskWindowParams
    {
        public TaskWindowMessageType Type { get; set; }
        public string Message { get; set; }
        public List<TaskWindowButtonDescriptor> ButtonList { get; set; }
        public string CancelButtonId { get; set; }
        public string DefaultButtonId { get; set; }

        /// <summary>
        /// With these defaults the cancel Id is an empty string rather than null, so closing such a
        /// window returns "".
        /// </summary>
        public TaskWindowParams()
        {
            Type = TaskWindowMessageType.Question;
            Message = "";
            ButtonList = new List<TaskWindowButtonDescriptor>();
            CancelButtonId = "";
            DefaultButtonId = "";
        }

        /// <summary>
        /// Passes a null default Id, so pressing Enter closes nothing.
        /// </summary>
        public TaskWindowParams(TaskWindowMessageType type, string message, List<TaskWindowButtonDescriptor> buttonList, string cancelButtonId)
            : this(type, message, buttonList, cancelButtonId, null)
        { 
        }

        public TaskWindowParams(TaskWindowMessageType type, string message, List<TaskWindowButtonDescriptor> buttonList, string cancelButtonId, string defaultButtonId)
        {
            // The result is discarded; Single is used only as a check. It throws when no button,
            // or more than one, has the cancel Id. Example: buttons "yes" and "no" with cancel Id
            // "no" pass, while cancel Id "cancel" throws.
            buttonList.Single((d) => d.Id == cancelButtonId); // Or expire..
            // A null default Id skips this check.
            if (defaultButtonId != null)
                buttonList.Single((d) => d.Id == defaultButtonId); // Or expire..

            Type = type;
            Message = message;
            ButtonList = buttonList;
            CancelButtonId = cancelButtonId;
            DefaultButtonId = defaultButtonId;
        }
    }

    /// <summary>
    /// Interaction logic for TaskWindow.xaml
    /// </summary>
    public partial class TaskWindow : GALNENIA.Common.UI.WindowBase
    {
        private TaskWindowParams twp;

        #region Methods

        public String ReturnValue { get; private set; }

        #region Constructor

        /// <summary>
        /// Private, so the window is created only through Show.
        /// </summary>
        private TaskWindow(TaskWindowParams taskWindowParams)
        {
            Trace.LogEnter("TaskWindow", "TaskWindow");
            InitializeComponent();

            // The parameters are stored before the data provider is pointed at this window,
            // because the provider gets the button list from GetButtonListSource, which reads twp.
            twp = taskWindowParams;

            (this.FindResource("ButtonListSource") as ObjectDataProvider).ObjectInstance = this;
        }

        /// <summary>
        /// This gets the ListSource for the "ButtonListSource" ObjectDataProvider. 
        /// It fakes an object/method, so the ObjectDataProvider can make databinding work from XAML.
        /// </summary>
        /// <returns></returns>
        public List<TaskWindowButtonDescriptor> GetButtonListSource()
        {
            return twp.ButtonList;
        }

        #endregion

        #endregion

        #region Show

        /// <summary>
        /// Blocks until the dialog closes, then returns the Id that was set by a click, a key or
        /// the Closing handler.
        /// </summary>
        public static String Show(TaskWindowParams taskWindowParams, Window owner)
        {
            Trace.LogEnter("TaskWindow", "Show");

            var win = new TaskWindow(taskWindowParams);
            win.SetIcon(taskWindowParams.Type);
            win.MessageText.Text = taskWindowParams.Message;

             win.ShowDialog(owner);
            return win.ReturnValue;
        }


        #region SetIcon
        /// <summary>
        /// Only Question and Warning set an icon. Any other message type keeps whatever MessageIcon
        /// already shows.
        /// </summary>
        private void SetIcon(TaskWindowMessageType taskWindowMessageType)
        {
            Trace.LogEnter("TaskWindow", "SetIcon");
            switch (taskWindowMessageType)
            {
                case TaskWindowMessageType.Question:
                    MessageIcon.Source = new BitmapImage(new Uri("Resources/tw_question.png", UriKind.Relative));
                    break;
                case TaskWindowMessageType.Warning:
                    MessageIcon.Source = new BitmapImage(new Uri("Resources/tw_warning.png", UriKind.Relative));
                    break;
            }
            ;
        }
        #endregion
        #region Button_Click
        private void Button_Click(object sender, RoutedEventArgs e)
        {
            // The clicked button's Tag string becomes the return value.
            ReturnValue = (sender as System.Windows.Controls.Button).Tag as string;
            Close();
        }
        #endregion
        #region WindowBase_Closing
        /// <summary>
        /// Runs on every way of closing, so a close without a choice, such as the title bar button,
        /// still returns the cancel Id.
        /// </summary>
        private void WindowBase_Closing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // if there was no user selection - assume that the user cancels the operation
            if (ReturnValue == null)
                ReturnValue = twp.CancelButtonId;
        }
        #endregion
        #region WindowBase_KeyUp
        private void WindowBase_KeyUp(object sender, System.Windows.Input.KeyEventArgs e)
        {
            switch (e.Key)
            {
                case System.Windows.Input.Key.Return:
                    // Enter does nothing when no default button was given.
                    if (twp.DefaultButtonId != null)
                    {
                        ReturnValue = twp.DefaultButtonId;
                        Close();
                    }
                    break;

                case System.Windows.Input.Key.Escape:
                    ReturnValue = twp.CancelButtonId;
                    Close();
                    break;
            }
        }
        #endregion

        #endregion
    }
}
