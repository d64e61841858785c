/*
 * A WPF user control that shows a MultiPageEditorViewModel either as one settings list or as two
 * tabbed pages. Each time the Binding dependency property changes, the static callback empties the
 * three content hosts. It then builds new SettingListEditorControl instances according to the view
 * model's page count and switches visibility between the single host and the tab with its two
 * hosts. A null value hides everything, and a count other than 1 or 2 throws.
 */
using GALNENIA.ConfigurationEditor;
using System.Windows;
using System.Windows.Controls;

namespace GALNENIA.RemoteDeviceManagement.ManagementConsole.ConfigurationEditor.NewEditor
{
    /// <summary>
    /// Interaction logic for MultiPageEditorControl.xaml
    /// </summary>
    public partial class MultiPageEditorControl : UserControl
    {
        /// <summary>
        /// Registered with a null default and Binding_Changed as its change callback, so all
        /// rebuilding happens in that callback and not in the CLR setter.
        /// </summary>
        public static readonly DependencyProperty BindingProperty =
            DependencyProperty.Register("Binding", typeof(object), typeof(MultiPageEditorControl),
                new UIPropertyMetadata(null, Binding_Changed));

        public MultiPageEditorControl()
        {
            InitializeComponent();
        }

        public object Binding
        {
            get { return GetValue(BindingProperty); }
            set { SetValue(BindingProperty, value); }
        }

        private static void Binding_Changed(DependencyObject source, DependencyPropertyChangedEventArgs e)
        {
            // The callback is static, so the control instance is recovered from the source
            // argument.
            var This = (MultiPageEditorControl)source;

            // A non-null value that is not a MultiPageEditorViewModel makes this cast throw; null
            // passes through to the hide branch.
            var newViewModel = (MultiPageEditorViewModel)e.NewValue;

            // Emptying every host first removes the previous model's editors, so no stale page
            // stays behind when the page count changes.
            if (This.SinglePageContent.HasContent)
                This.SinglePageContent.Content = null;

            if (This.MultiPageContent1.HasContent)
                This.MultiPageContent1.Content = null;

            if (This.MultiPageContent2.HasContent)
                This.MultiPageContent2.Content = null;

            if (newViewModel == null)
            {
                This.SinglePageContent.Visibility = Visibility.Hidden;
                This.MultiPageTab.Visibility = Visibility.Hidden;
                This.MultiPageContent1.Visibility = Visibility.Hidden;
                This.MultiPageContent2.Visibility = Visibility.Hidden;
                return;
            }

            // For example, Count 2 fills the hosts from MultiPageList[0] and [1], while Count 0 or
            // 3 reaches the default branch.
            var pageCount = newViewModel.Count;
            switch (pageCount)
            {
                case 1:
                    // A single page takes SinglePageEditorConfiguration rather than an entry of
                    // MultiPageList.
                    var page = new SettingListEditorControl
                    {
                        EditorConfiguration = newViewModel.SinglePageEditorConfiguration
                    };

                    This.SinglePageContent.Content = page;
                    This.SinglePageContent.Visibility = Visibility.Visible;
                    This.MultiPageTab.Visibility = Visibility.Hidden;
                    This.MultiPageContent1.Visibility = Visibility.Hidden;
                    This.MultiPageContent2.Visibility = Visibility.Hidden;
                    break;

                case 2:
                    var page1 = new SettingListEditorControl
                    {
                        EditorConfiguration = newViewModel.MultiPageList[0].EditorConfiguration
                    };

                    This.MultiPageContent1.Content = page1;

                    var page2 = new SettingListEditorControl
                    {
                        EditorConfiguration = newViewModel.MultiPageList[1].EditorConfiguration
                    };

                    This.MultiPageContent2.Content = page2;

                    This.SinglePageContent.Visibility = Visibility.Hidden;
                    This.MultiPageTab.Visibility = Visibility.Visible;
                    This.MultiPageContent1.Visibility = Visibility.Visible;
                    This.MultiPageContent2.Visibility = Visibility.Visible;
                    break;

                // The hosts were already emptied above, so after this throw the control shows no
                // editors.
                default: throw new System.InvalidOperationException("INTERNAL ERROR: 1 or 2 page is supported only");
            }

        }

    }
}
