/*
 * Checks that the relay commands consult their condition before running their action. It also
 * walks a WpfWizardViewModelBase subclass through its pages, where the Back and Next commands stop
 * at the first and last page instead of going past them.
 */
using System.Collections.Generic;
using SpExec.Core.UI.Wpf.Mvvm.Foundation;
using Xunit;

public class CommandTests
{
    [Fact]
    public void RelayCommandRunsItsActionOnlyWhileItsConditionAllows()
    {
        bool useWorktypes = false;
        int cleared = 0;
        var clearWorktypes = new RelayCommand(() => cleared++, () => useWorktypes);
        Assert.False(clearWorktypes.CanExecute(null));
        // Execute checks the condition itself, so calling it while CanExecute is false leaves the
        // counter at 0.
        clearWorktypes.Execute(null);
        Assert.Equal(0, cleared);
        useWorktypes = true;
        Assert.True(clearWorktypes.CanExecute(null));
        clearWorktypes.Execute(null);
        Assert.Equal(1, cleared);
    }

    [Fact]
    public void TheParameterOfATypedCommandReachesTheConditionAndTheAction()
    {
        var shown = new List<string>();
        var command = new RelayCommand<string>(s => shown.Add(s), s => s != null);
        // A parameter that is not a string is refused rather than causing an exception.
        Assert.False(command.CanExecute(42));
        Assert.True(command.CanExecute("owner"));
        command.Execute("owner");
        Assert.Equal(new[] { "owner" }, shown);
    }

    private enum Page { Start, Display, Summary }

    private class Wizard : WpfWizardViewModelBase<Page>
    {
        /// <summary>
        /// The base asks for the page order here, and CurrentPage starts at the first entry.
        /// </summary>
        protected override void InitializeWizardPages() { Pages = new[] { Page.Start, Page.Display, Page.Summary }; }
    }

    [Fact]
    public void TheWizardMovesBetweenItsPagesWithinTheirBounds()
    {
        var wizard = new Wizard();
        Assert.Equal(Page.Start, wizard.CurrentPage);
        Assert.False(wizard.BackCommand.CanExecute(null));
        wizard.NextCommand.Execute(null);
        wizard.NextCommand.Execute(null);
        Assert.Equal(Page.Summary, wizard.CurrentPage);
        Assert.False(wizard.IsNextEnabled);
        // Next on the last page is ignored: the index stays at 2 and does not go past the end of
        // Pages.
        wizard.NextCommand.Execute(null);
        Assert.Equal(2, wizard.CurrentPageIndex);
        wizard.BackCommand.Execute(null);
        // Back from Summary goes to the page before it, not to the start.
        Assert.Equal(Page.Display, wizard.CurrentPage);
    }
}
