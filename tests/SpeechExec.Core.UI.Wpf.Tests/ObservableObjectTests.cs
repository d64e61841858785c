/*
 * Checks ObservableObject's change notification: the property name cached from an expression,
 * suppression for properties marked NotNotifyProperty, and dependent properties announced together
 * with their source. It also checks that ValidationObservableObject keeps errors per property and
 * reports them through HasError, IDataErrorInfo and HasErrors.
 */
using System.Collections.Generic;
using System.ComponentModel;
using SpExec.Core.UI.Wpf.Mvvm.Foundation;
using SpExec.Core.UI.Wpf.Mvvm.Validation;
using Xunit;

public class ObservableObjectTests
{
    private class RecorderVM : ObservableObject
    {
        /// <summary>
        /// CreateArgs reads the property name from the expression once, and the same args instance
        /// is reused on every raise.
        /// </summary>
        public static readonly PropertyChangedEventArgs DisplayModeChangedArgs = CreateArgs<RecorderVM>(o => o.DisplayMode);
        private int displayMode;

        public int DisplayMode
        {
            get => displayMode;
            // The equality guard means assigning the same value again raises nothing.
            set { if (displayMode != value) { displayMode = value; RaisePropertyChanged(DisplayModeChangedArgs); } }
        }

        [NotNotifyProperty]
        public bool IsEolButtonEnabled { get; set; }

        public bool IsValid => DisplayMode > 0;
    }

    private static List<string> Record(INotifyPropertyChanged vm)
    {
        var names = new List<string>();
        vm.PropertyChanged += (s, e) => names.Add(e.PropertyName);
        return names;
    }

    [Fact]
    public void AChangedPropertyIsAnnouncedByTheNameCreateArgsTookFromTheExpression()
    {
        var vm = new RecorderVM();
        var names = Record(vm);
        vm.DisplayMode = 2;
        vm.DisplayMode = 2;
        Assert.Equal("DisplayMode", RecorderVM.DisplayModeChangedArgs.PropertyName);
        Assert.Equal(new[] { "DisplayMode" }, names);
    }

    [Fact]
    public void APropertyMarkedNotNotifyPropertyIsNeverAnnounced()
    {
        var vm = new RecorderVM();
        var names = Record(vm);
        // The name of a NotNotifyProperty property is filtered out. The empty name, meaning all
        // properties, is still passed on.
        vm.RaisePropertyChanged(nameof(RecorderVM.IsEolButtonEnabled));
        vm.RaisePropertyChanged("");
        Assert.Equal(new[] { "" }, names);
    }

    [Fact]
    public void ADependentPropertyIsAnnouncedWithTheOneItDependsOn()
    {
        var vm = new RecorderVM();
        // Registers IsValid as depending on DisplayMode, so a change to DisplayMode also announces
        // IsValid.
        vm.AddPropertyDependecy(vm, o => o.DisplayMode, o => o.IsValid);
        var names = Record(vm);
        vm.DisplayMode = 1;
        // Sorted because the test does not fix the order in which the two names are raised.
        names.Sort();
        Assert.Equal(new[] { "DisplayMode", "IsValid" }, names);
    }

    private class ProductKeyVM : ValidationObservableObject
    {
        public string NewProductKey { get; set; }
        public void Check(bool valid) { if (valid) ClearError(nameof(NewProductKey)); else SetError(nameof(NewProductKey), "The product key is invalid."); }
    }

    [Fact]
    public void AValidationErrorIsShownForItsPropertyUntilCleared()
    {
        var vm = new ProductKeyVM();
        var names = Record(vm);
        vm.Check(false);
        Assert.True(vm.HasError[nameof(ProductKeyVM.NewProductKey)]);
        Assert.Equal("The product key is invalid.", ((IDataErrorInfo)vm)[nameof(ProductKeyVM.NewProductKey)]);
        // SetError also raises PropertyChanged for the property, so bound views refresh.
        Assert.Contains("NewProductKey", names);
        vm.Check(true);
        Assert.False(vm.HasError[nameof(ProductKeyVM.NewProductKey)]);
        // A cleared property reads null through IDataErrorInfo, not an empty string.
        Assert.Null(((IDataErrorInfo)vm)[nameof(ProductKeyVM.NewProductKey)]);
        Assert.False(vm.HasErrors);
    }
}
