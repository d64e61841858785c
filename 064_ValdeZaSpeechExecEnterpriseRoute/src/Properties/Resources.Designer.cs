// Strongly typed access to the Resources resources (Resources.resx beside this file): the names the code reads.
namespace ValdeZa.SpeechExec.Enterprise.RouterAdmin.Properties
{
    using System.Globalization;
    using System.Resources;

    internal class Resources
    {
        private static ResourceManager resourceMan;
        private static CultureInfo resourceCulture;

        internal static ResourceManager ResourceManager
        {
            get
            {
                if (resourceMan == null)
                    resourceMan = new ResourceManager("ValdeZa.SpeechExec.Enterprise.RouterAdmin.Properties.Resources", typeof(Resources).Assembly);
                return resourceMan;
            }
        }

        internal static CultureInfo Culture
        {
            get { return resourceCulture; }
            set { resourceCulture = value; }
        }

        internal static System.Drawing.Bitmap TasksAddTask24x24
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("TasksAddTask24x24", resourceCulture); }
        }

        internal static System.Drawing.Bitmap TasksAddTaskHottrack24x24
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("TasksAddTaskHottrack24x24", resourceCulture); }
        }

        internal static System.Drawing.Bitmap TasksAddTaskDisabled24x24
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("TasksAddTaskDisabled24x24", resourceCulture); }
        }

        internal static System.Drawing.Bitmap TasksEditTask24x24
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("TasksEditTask24x24", resourceCulture); }
        }

        internal static System.Drawing.Bitmap TasksEditTaskHottrack24x24
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("TasksEditTaskHottrack24x24", resourceCulture); }
        }

        internal static System.Drawing.Bitmap TasksEditTaskDisabled24x24
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("TasksEditTaskDisabled24x24", resourceCulture); }
        }

        internal static System.Drawing.Bitmap TasksDeleteTask24x24
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("TasksDeleteTask24x24", resourceCulture); }
        }

        internal static System.Drawing.Bitmap TasksDeleteTaskHottrack24x24
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("TasksDeleteTaskHottrack24x24", resourceCulture); }
        }

        internal static System.Drawing.Bitmap TasksDeleteTaskDisabled24x24
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("TasksDeleteTaskDisabled24x24", resourceCulture); }
        }

        internal static System.Drawing.Bitmap ConfigIcon
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("ConfigIcon", resourceCulture); }
        }

        internal static System.Drawing.Bitmap ButtonBrowse
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("ButtonBrowse", resourceCulture); }
        }

        internal static System.Drawing.Bitmap LoadingSmall
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("LoadingSmall", resourceCulture); }
        }

        internal static System.Drawing.Bitmap TasksIcon
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("TasksIcon", resourceCulture); }
        }

        internal static System.Drawing.Bitmap LoggingIcon
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("LoggingIcon", resourceCulture); }
        }

        internal static System.Drawing.Bitmap TaskStateQueued
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("TaskStateQueued", resourceCulture); }
        }

        internal static System.Drawing.Bitmap TaskStateRunning
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("TaskStateRunning", resourceCulture); }
        }

        internal static System.Drawing.Bitmap TaskStateRunningAndPendingForDeletion
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("TaskStateRunningAndPendingForDeletion", resourceCulture); }
        }

        internal static System.Drawing.Bitmap TaskStateStopped
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("TaskStateStopped", resourceCulture); }
        }

        internal static System.Drawing.Bitmap TaskStateStopping
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("TaskStateStopping", resourceCulture); }
        }

        internal static System.Drawing.Bitmap TaskTypeEmailWarning
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("TaskTypeEmailWarning", resourceCulture); }
        }

        internal static System.Drawing.Bitmap WFMAN_LOGIN_SCREEN_PICTURE
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("WFMAN_LOGIN_SCREEN_PICTURE", resourceCulture); }
        }

        internal static System.Drawing.Icon IconWorkflowManager
        {
            get { return (System.Drawing.Icon)ResourceManager.GetObject("IconWorkflowManager", resourceCulture); }
        }

        internal static System.Drawing.Bitmap AboutBoxImage
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("AboutBoxImage", resourceCulture); }
        }
    }
}
