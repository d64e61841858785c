/*
 * Covers the WinForms helpers. It checks one-way and two-way binding of a control property to a
 * view model property chosen by expression, sorting of GroupedComboBox items by group, and the
 * start folder chosen by the folder and file dialog helpers. The controls live only inside each
 * test, and the combo boxes are placed on a Form so that data binding has somewhere to run.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using SpeechExec.Core.UI.WinForms.Controls;
using SpeechExec.Core.UI.WinForms.Dialogs;
using SpeechExec.Core.UI.WinForms.Extensions;
using Xunit;

public class ControlsTests
{
    /// <summary>
    /// A minimal view model. Each setter raises PropertyChanged every time, even when the value
    /// does not change, so the bindings under test get a notification on each assignment.
    /// </summary>
    private sealed class WizardVM : INotifyPropertyChanged
    {
        private bool isNextEnabled;
        private int selectedGroupId;
        public event PropertyChangedEventHandler PropertyChanged;
        public bool IsNextEnabled { get => isNextEnabled; set { isNextEnabled = value; PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(nameof(IsNextEnabled))); } }
        public int SelectedGroupId { get => selectedGroupId; set { selectedGroupId = value; PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(nameof(SelectedGroupId))); } }
    }

    [Fact]
    public void BindOneWayPutsTheViewModelValueOnTheControlNowAndOnEachChange()
    {
        var vm = new WizardVM { IsNextEnabled = false };
        using (var btnNext = new Button())
        {
            // The target expression names the control property and the source expression names the
            // view model property. The current value is copied over straight away, which the next
            // assertion checks.
            btnNext.BindOneWay(x => x.Enabled, vm, x => x.IsNextEnabled);
            Assert.False(btnNext.Enabled);
            vm.IsNextEnabled = true;
            Assert.True(btnNext.Enabled);
            // One way only: the control's change does not reach the view model.
            btnNext.Enabled = false;
            Assert.True(vm.IsNextEnabled);
        }
    }

    [Fact]
    public void BindTwoWayWritesTheControlChangeBackConvertedToTheSourceType()
    {
        var vm = new WizardVM { SelectedGroupId = 2 };
        using (var form = new Form())
        using (var cbGroupName = new ComboBox())
        {
            form.Controls.Add(cbGroupName);
            // WinForms binds DataSource and SelectedValue through a BindingContext. Without this
            // context and the parent form the list would not populate and SelectedValue would stay
            // null.
            form.BindingContext = new BindingContext();
            cbGroupName.DisplayMember = "Value";
            cbGroupName.ValueMember = "Key";
            // ValueMember "Key" makes SelectedValue the int key of the pair, while the displayed
            // text is its Value.
            cbGroupName.DataSource = new List<KeyValuePair<int, string>> { new KeyValuePair<int, string>(1, "A"), new KeyValuePair<int, string>(2, "B") };
            cbGroupName.BindTwoWay(x => x.SelectedValue, vm, x => x.SelectedGroupId);
            // The initial SelectedGroupId of 2 was pushed to the control, so the item "B" is
            // selected.
            Assert.Equal(2, cbGroupName.SelectedValue);
            cbGroupName.SelectedIndex = 0;
            // Choosing index 0 writes its key 1 back as an int, the type of the source property.
            Assert.Equal(1, vm.SelectedGroupId);
        }
    }

    private sealed class Topic
    {
        public string ID { get; set; }
        public string Group { get; set; }
    }

    [Fact]
    public void GroupedComboBoxSortedByGroupPutsTheItemsOfAGroupTogether()
    {
        using (var form = new Form())
        using (var cmbTopicID = new GroupedComboBox())
        {
            form.Controls.Add(cmbTopicID);
            cmbTopicID.DisplayMember = nameof(Topic.ID);
            cmbTopicID.GroupMember = nameof(Topic.Group);
            cmbTopicID.SortMode = GroupItemSortModes.ByGroup;
            // The source lists radiology, then contracts, then cardiology. The expected result
            // puts Legal before Medical and cardiology before radiology, which matches sorting by
            // group and then by display text.
            cmbTopicID.DataSource = new List<Topic> { new Topic { ID = "radiology", Group = "Medical" }, new Topic { ID = "contracts", Group = "Legal" }, new Topic { ID = "cardiology", Group = "Medical" } };
            Assert.Equal(new[] { "contracts", "cardiology", "radiology" }, cmbTopicID.Items.Cast<Topic>().Select(t => t.ID));
        }
    }

    [Fact]
    public void DialogsStartInTheGivenFolderOnlyWhenItExists()
    {
        string existing = Path.GetTempPath();
        // An existing folder is used as the start folder unchanged.
        using (var fbd = FolderDialogHelper.getFolderBrowserdialog(existing, "Choose the folder"))
            Assert.Equal(existing, fbd.InitialDirectory);
        // A folder that does not exist gives an empty InitialDirectory, so the dialog opens at its
        // own default.
        using (var fbd = FolderDialogHelper.getFolderBrowserdialog(Path.Combine(existing, "no-such-folder-h7"), ""))
            Assert.Equal("", fbd.InitialDirectory);
        using (var ofd = FileDialogHelper.getOpenFileDialog(existing, "INI files|*.ini"))
        {
            Assert.Equal(existing, ofd.InitialDirectory);
            // The filter string is passed through as given.
            Assert.Equal("INI files|*.ini", ofd.Filter);
        }
    }
}
