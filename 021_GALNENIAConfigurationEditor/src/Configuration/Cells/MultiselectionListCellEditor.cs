namespace GALNENIA.ConfigurationEditor.Configuration.Cells
{
  using System;
  using System.Collections.Generic;
  using System.Linq;
  using GALNENIA.Common.UI;

  /// <summary>
  ///   An entry of a multiselection list: the value it stands for, whether it is chosen, and whether the group
  ///   configuration sets it (then it can't be unchosen here).
  /// </summary>
  internal abstract class ListItemBase<VALUETYPE> : NotifyPropertyChangedObjectBase
  {
    private bool _storageof_IsSelected;
    private bool _storageof_IsLockedByGroup;

    public VALUETYPE Value { get; set; }

    public bool IsSelected
    {
      get { return _storageof_IsSelected; }
      set { SetValue(ref _storageof_IsSelected, value, nameof(IsSelected)); }
    }

    public bool IsLockedByGroup
    {
      get { return _storageof_IsLockedByGroup; }
      set { SetValue(ref _storageof_IsLockedByGroup, value, nameof(IsLockedByGroup)); }
    }

    /// <summary>Text of the entry in the cell and the list.</summary>
    public abstract string DisplayText { get; }
  }

  /// <summary>A stored wireless network, by its id.</summary>
  internal class WLANListItem : ListItemBase<int>
  {
    public string SSID { get; set; }
    public string SecurityMode { get; set; }
    public override string DisplayText => SSID;
  }

  /// <summary>A stored app to install, by its id.</summary>
  internal class InstallAppListItem : ListItemBase<int>
  {
    public string DisplayName { get; set; }
    public string PackageName { get; set; }
    public string VersionName { get; set; }
    public override string DisplayText => DisplayName;
  }

  /// <summary>An app to uninstall, by its package.</summary>
  internal class UninstallAppListItem : ListItemBase<UninstallApp>
  {
    public override string DisplayText => Value?.DisplayName ?? Value?.PackageName;
  }

  /// <summary>An app to remove from the device.</summary>
  internal class UninstallApp
  {
    private class PackageComparer : IEqualityComparer<UninstallApp>
    {
      public bool Equals(UninstallApp x, UninstallApp y) => x?.PackageName == y?.PackageName;
      public int GetHashCode(UninstallApp app) => app?.PackageName?.GetHashCode() ?? 0;
    }

    /// <summary>Apps are the same when their package is.</summary>
    public static readonly IEqualityComparer<UninstallApp> EqualityComparer = new PackageComparer();

    public UninstallApp(string packageName, string displayName)
    {
      PackageName = packageName;
      DisplayName = displayName;
    }

    public string PackageName { get; private set; }
    public string DisplayName { get; private set; }

    public override bool Equals(object obj) => obj is UninstallApp other && other.PackageName == PackageName && other.DisplayName == DisplayName;
    public override int GetHashCode() => (PackageName ?? "").GetHashCode() ^ (DisplayName ?? "").GetHashCode();
    public override string ToString() => PackageName;
  }

  /// <summary>
  ///   Editor of a set of values chosen from a list; the value is the array of the chosen entries' values.
  /// </summary>
  internal abstract class MultiselectionListCellEditor<ITEMTYPE, VALUETYPE> : CellEditorBase<VALUETYPE[]>, IListItemsLockable<VALUETYPE[]>
    where ITEMTYPE : ListItemBase<VALUETYPE>
  {
    private readonly IEqualityComparer<VALUETYPE> _Comparer;

    protected MultiselectionListCellEditor(string prefixText, string propertyName, IEnumerable<ITEMTYPE> items, IEqualityComparer<VALUETYPE> comparer = null)
      : base(prefixText, propertyName)
    {
      _Comparer = comparer ?? EqualityComparer<VALUETYPE>.Default;
      SetDropDownItems(items);
      Value = new VALUETYPE[0];
    }

    public IList<ITEMTYPE> Items { get; private set; }

    /// <summary>Replaces the entries to choose from; the chosen values stay chosen where they are listed.</summary>
    public void SetDropDownItems(IEnumerable<ITEMTYPE> items)
    {
      Items = items.ToList();
      MarkSelected(Value);
      RaisePropertyChangedEvent(nameof(Items));
    }

    private void MarkSelected(VALUETYPE[] value)
    {
      foreach (var item in Items)
        item.IsSelected = value != null && value.Contains(item.Value, _Comparer);
    }

    /// <summary>Takes the entries chosen in the list as the value.</summary>
    public void ApplySelection()
    {
      Value = Items.Where(i => i.IsSelected).Select(i => i.Value).ToArray();
    }

    public void SelectNonLockedItems(VALUETYPE[] value)
    {
      Value = (value ?? new VALUETYPE[0]).Where(v => !Items.Any(i => i.IsLockedByGroup && _Comparer.Equals(i.Value, v))).ToArray();
      MarkSelected(Value);
    }

    public void LockItems(VALUETYPE[] groupValue)
    {
      foreach (var item in Items)
        item.IsLockedByGroup = groupValue.Contains(item.Value, _Comparer);
    }

    public override string GetDisplayText(VALUETYPE[] value)
    {
      if (value == null)
        return string.Empty;
      return Helpers.JoinStringListForDisplay(value.Select(v => Items.FirstOrDefault(i => _Comparer.Equals(i.Value, v))?.DisplayText ?? v?.ToString()));
    }
  }

  internal class WLANCellEditor : MultiselectionListCellEditor<WLANListItem, int>
  {
    public WLANCellEditor(string prefixText, string propertyName, IEnumerable<WLANListItem> items)
      : base(prefixText, propertyName, items)
    {
    }
  }

  internal class InstallAppsCellEditor : MultiselectionListCellEditor<InstallAppListItem, int>
  {
    public InstallAppsCellEditor(string prefixText, string propertyName, IEnumerable<InstallAppListItem> items)
      : base(prefixText, propertyName, items)
    {
    }
  }

  internal class UninstallAppsCellEditor : MultiselectionListCellEditor<UninstallAppListItem, UninstallApp>
  {
    public UninstallAppsCellEditor(string prefixText, string propertyName, IEnumerable<UninstallAppListItem> items)
      : base(prefixText, propertyName, items, UninstallApp.EqualityComparer)
    {
    }
  }
}
