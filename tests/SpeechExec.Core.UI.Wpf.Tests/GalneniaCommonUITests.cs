/*
 * Checks that NotifyPropertyChangedObjectBase.SetValue raises PropertyChanged and sets IsModified
 * only when the value really changes, and that ClearModified resets the flag. It also checks how
 * Helpers joins a list into display text.
 */
using System.Collections.Generic;
using GALNENIA.Common.UI;
using Xunit;

public class GalneniaCommonUITests
{
    private class DeviceInfoViewModel : NotifyPropertyChangedObjectBase
    {
        private string serialNumber;
        public string SerialNumber { get => serialNumber; set => SetValue(ref serialNumber, value); }
        /// <summary>
        /// Gives the test the bool returned by SetValue, which tells whether the stored value was
        /// replaced.
        /// </summary>
        public bool Set(string value) => SetValue(ref serialNumber, value, nameof(SerialNumber));
    }

    [Fact]
    public void SetValueAnnouncesAndMarksOnlyANewValue()
    {
        var vm = new DeviceInfoViewModel();
        var names = new List<string>();
        vm.PropertyChanged += (s, e) => names.Add(e.PropertyName);
        // Writing null over null is no change, so false is returned, no event is raised and
        // IsModified stays false.
        Assert.False(vm.Set(null));
        Assert.False(vm.IsModified);
        vm.SerialNumber = "SN-1";
        Assert.True(vm.IsModified);
        Assert.False(vm.Set("SN-1"));
        // Only the single real change was announced, because writing the same "SN-1" again raised
        // nothing.
        Assert.Equal(new[] { "SerialNumber" }, names);
        vm.ClearModified();
        Assert.False(vm.IsModified);
    }

    [Fact]
    public void AListIsJoinedForDisplayWithoutEmptyEntries()
    {
        // Null and empty entries are skipped and the rest are joined with ", ".
        Assert.Equal("Office, Home", Helpers.JoinStringListForDisplay(new[] { "Office", "", null, "Home" }));
    }
}
