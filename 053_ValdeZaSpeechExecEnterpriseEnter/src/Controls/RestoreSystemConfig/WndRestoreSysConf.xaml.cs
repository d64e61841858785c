namespace ValdeZa.SpeechExec.Enterprise.EnterpriseManager.Controls.RestoreSystemConfig
{
  using System.Windows.Controls;
  using ValdeZa.SpeechExec.Enterprise.EnterpriseManager.ViewModels;
  using SpExec.Core.UI.Wpf.Windows;

  /// <summary>
  /// Interaction logic for WndRestoreSysConf.xaml
  /// </summary>
  public partial class WndRestoreSysConf : WndBaseWithHelp
  {
    /// <summary>
    /// Initializes a new instance of the <see cref="WndRestoreSysConf"/> class.
    /// </summary>
    /// <param name="vm">The vm.</param>
    public WndRestoreSysConf(RestoreSystemConfigVM vm)
    {
      this.InitializeComponent();
      this.DataContext = vm;
    }

    /// <summary>
    /// Any selection change is pulled back to the last entry and scrolled into view, so the newest
    /// restore result stays visible even if the user clicks an older one.
    /// </summary>
    private void lstResults_SelectionChanged(object sender, SelectionChangedEventArgs e)
    {
      this.lstResults.Items.MoveCurrentToLast();
      this.lstResults.ScrollIntoView(this.lstResults.Items.CurrentItem);
    }

    /// <summary>
    /// Selecting the last item here fires SelectionChanged, which scrolls again; keeping both
    /// handlers in step keeps the view pinned to the newest entry.
    /// </summary>
    private void lstResults_ScrollChanged(object sender, ScrollChangedEventArgs e)
    {
      this.lstResults.SelectedIndex = this.lstResults.Items.Count - 1;
    }
  }
}
