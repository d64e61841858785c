/*
 * Edits one WLAN network entry, either an existing row or a new one when the row is null. The
 * constructor stores the row, builds the commands and the localized mode lists, then Load copies
 * the row's fields into bindable properties or fills in defaults. Validation through
 * IDataErrorInfo covers the SSID and the proxy port. Save runs that check and builds a separate
 * PRDM2Config that holds only the edited row. It sends that config to the web service, keeps the
 * returned config in SavedChanges, and sets DialogResult to true for the view. Updating is true
 * for the length of the call and disables CanCloseCommand.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Windows;

using GALNENIA.Common.Logger;
using GALNENIA.Common.UI;
using GALNENIA.RemoteDeviceManagement.Common;
using static GALNENIA.RemoteDeviceManagement.Common.PRDM2Config;
using GALNENIA.SpeechAir.SDK;



namespace GALNENIA.RemoteDeviceManagement.ManagementConsole
{
  #region ViewModel

  class WLANEditorViewModel : GALNENIA.Common.UI.NotifyPropertyChangedObjectBase, System.ComponentModel.IDataErrorInfo
  {
    #region Constructor

    /// <summary>
    /// A null row puts the editor in add mode, both here and in Save.
    /// </summary>
    public WLANEditorViewModel(WLANRow WLANRow)
    {
      Trace.LogEnter("WLANEditorViewModel", "WLANEditorViewModel");

      _WLANRow = WLANRow;


      OKButtonCommand = new RelayCommand(Save);

      // Executing this command does nothing; only its can-execute state matters, which is false
      // while a save is in progress.
      CanCloseCommand = new RelayCommand(() => { /* "close" button clicked */ }, () => { return !Updating; });

      {
        var enumValues = ((SecurityMode[])Enum.GetValues(typeof(SecurityMode)));
        // Each enum value is paired with the resource key "Settings_OS_WLANNetwork_SecurityMode_"
        // plus its name, e.g. WPA gives "..._SecurityMode_WPA". Select is deferred, so the lookup
        // runs again each time the list is enumerated.
        SecurityModeListSource = enumValues.Select(enumValue => new NameIdPair<SecurityMode>(enumValue, GALNENIA.ConfigurationEditor.Res.GetString($"Settings_OS_WLANNetwork_SecurityMode_{enumValue}")));
      }

      {
        var enumValues = ((ProxyMode[])Enum.GetValues(typeof(ProxyMode)));
        ProxyModeListSource = enumValues.Select(enumValue => new NameIdPair<ProxyMode>(enumValue, GALNENIA.ConfigurationEditor.Res.GetString($"Settings_OS_WLANNetwork_ProxyMode_{enumValue}")));
      }

      // Load runs last so the property setters and their change notifications act on a fully built
      // object.
      Load();
    }
    #endregion


    #region Public Accessors

    public PRDM2Config SavedChanges { get; private set; }

    #endregion


    #region Private Methods

    private void Load()
    {
      Trace.LogEnter("WLANEditorViewModel", "Load");

      if (_WLANRow != null)
      {
        SSID = _WLANRow.SSID;

        SecurityMode = (SecurityMode)_WLANRow.SecurityMode;

        // Only the password field that matches the mode is read; for None, Password stays as it
        // was, which is null on construction.
        switch (SecurityMode)
        {
          case SecurityMode.WEP:
            Password = _WLANRow.WEPPasswordText;
            break;

          case SecurityMode.WPA:
            Password = _WLANRow.WPAPasswordText;
            break;

          case SecurityMode.None:
            // no password
            break;

          default:
            throw new InvalidOperationException($"INTERNAL ERROR: unknown security mode {_WLANRow.SecurityMode}");
        }

        ProxyMode = (ProxyMode)_WLANRow.ProxyMode;

        ProxyServerAddress = _WLANRow.ProxyHostName;

        // The port is kept as text; the indexer decides whether it is a usable number.
        ProxyPort = _WLANRow.ProxyPort.ToString();

        ProxyByPass = _WLANRow.ProxyByPass;
      }
      else
      {
        // In add mode SSID and Password stay null, so SSID validation fails until the user enters
        // one.
        SecurityMode = SecurityMode.None;
        ProxyMode = ProxyMode.None;
        ProxyServerAddress = string.Empty;
        ProxyPort = "8080";
        ProxyByPass = string.Empty;
      }
    }
    #endregion


    #region IDataErrorInfo implementation

    /// <summary>
    /// Returns the first failing message, checking SSID before ProxyPort; null means every checked
    /// field is valid.
    /// </summary>
    string System.ComponentModel.IDataErrorInfo.Error
    {
      get
      {
        {
          var error = ((System.ComponentModel.IDataErrorInfo)this)[nameof(SSID)];
          if (error != null) return error;
        }

        {
          var error = ((System.ComponentModel.IDataErrorInfo)this)[nameof(ProxyPort)];
          if (error != null) return error;
        }

        return null;
      }
    }

    string System.ComponentModel.IDataErrorInfo.this[string columnName]
    {
      get
      {
        switch (columnName)
        {
          case nameof(SSID):
            return string.IsNullOrEmpty(SSID) ? Res.WLANEditorWindow_SSIDError : null;

          case nameof(ProxyPort):
            // For example, "abc", "0" and "70000" return the error text, while "8080" returns
            // null.
            return (!int.TryParse(ProxyPort, out int proxyPort) || proxyPort < 1 || proxyPort > 65535) ? Res.WLANEditorWindow_ProxyPortError : null;

          default:
            break;
        }

        return null;
      }
    }
    #endregion


    #region Save Command

    private async void Save()
    {
      Trace.LogEnter("WLANEditorViewModel", "Save");

      {
        // Save stops here and only shows the message, leaving the dialog open.
        string error = ((System.ComponentModel.IDataErrorInfo)this).Error;
        if (!string.IsNullOrEmpty(error))
        {
          GALNENIA.Common.UI.Helpers.ShowMessageBox(error);
          return;
        }
      }

      // This fresh config receives only the edited row, so the service gets a one-row WLAN table.
      PRDM2Config changes = new PRDM2Config();

      WLANRow row;
      if (_WLANRow == null)
      {
        // add new

        row = changes.WLAN.NewWLANRow();

        row.Id = -1;  // temp Id that SQL server will replace
      }
      else
      {
        // copy existing

        changes.Merge(new System.Data.DataRow[] { _WLANRow });

        // A new config has no WLAN rows, so after the merge exactly one is present; Single throws
        // otherwise.
        row = changes.WLAN.Single();
      }



      row.SSID = SSID;

      row.SecurityMode = (int)SecurityMode;

      // The password column that does not match the mode is set to null, so a row holds at most
      // one password.
      switch (SecurityMode)
      {
        case SecurityMode.None:
          row.SetWEPPasswordNull();
          row.SetWPAPasswordNull();
          break;

        case SecurityMode.WEP:
          row.WEPPasswordText = Password;
          row.SetWPAPasswordNull();
          break;

        case SecurityMode.WPA:
          row.SetWEPPasswordNull();
          row.WPAPasswordText = Password;
          break;

        default:
          throw new InvalidOperationException($"INTERNAL ERROR: unknown security mode {_WLANRow.SecurityMode}");
      }

      row.ProxyMode = (int)ProxyMode;

      row.ProxyHostName = ProxyServerAddress;

      // Parse succeeds here because Error has already rejected non-numeric and out-of-range ports.
      row.ProxyPort = Int32.Parse(ProxyPort);

      row.ProxyByPass = ProxyByPass;



      if (_WLANRow == null)
      {
        // A new row is added only after every field is set; an existing row was already placed in
        // the table by Merge.
        changes.WLAN.AddWLANRow(row);
      }

      // When nothing has changed the service is not called and SavedChanges stays null, yet
      // DialogResult is still set to true below.
      if (changes.HasChanges())
      {
        try
        {
          // Set before the await so CanCloseCommand is disabled during the call; the finally block
          // clears it on success, on the duplicate-SSID return and when an exception propagates.
          Updating = true;
          SavedChanges = await WebServiceClient.CallAsync<PRDM2Config, PRDM2Config>("api/ManagementConsole/SaveWLAN", changes);
        }
        catch (SqlException exc) when (exc.Message.Contains("ZENTEDEX2_U_WLAN_SSID"))
        {
          // Reached when the server rejects the SSID under the named unique constraint; the user
          // sees a message and the dialog stays open without a result.
          GALNENIA.Common.UI.Helpers.ShowMessageBox(Res.WLANEditorWindow_UniqeSSIDError);
          return;
        }
        finally
        {
          Updating = false;
        }
      }

      DialogResult = true;
    }
    #endregion


    #region Public Data Model


    #region SSID property

    public string SSID { get { return _storageof_SSID; } set { SetValue(ref _storageof_SSID, value); } }

    #endregion


    #region SecurityModeListSource and SecurityMode properties

    public IEnumerable<NameIdPair<SecurityMode>> SecurityModeListSource { get; private set; }

    public SecurityMode SecurityMode
    {
      get
      {
        return _storageof_SecurityMode;
      }

      set
      {
        // The visibility is re-announced only when SetValue reports that the mode actually
        // changed.
        if (SetValue(ref _storageof_SecurityMode, value))
        {
          RaisePropertyChangedEvent(nameof(SecurityDetailsVisibility));
        }
      }
    }
    #endregion


    #region SecurityDetailsVisibility property

    /// <summary>
    /// Hidden rather than Collapsed, so the security fields keep their layout space when they are
    /// not shown.
    /// </summary>
    public Visibility SecurityDetailsVisibility => SecurityMode != SecurityMode.None ? Visibility.Visible : Visibility.Hidden;

    #endregion


    #region Password property

    public string Password { get { return _storageof_Password; } set { SetValue(ref _storageof_Password, value); } }

    #endregion


    #region ProxyModeListSource and ProxyMode properties

    public IEnumerable<NameIdPair<ProxyMode>> ProxyModeListSource { get; private set; }

    public ProxyMode ProxyMode
    {
      get
      {
        return _storageof_ProxyMode;
      }

      set
      {
        if (SetValue(ref _storageof_ProxyMode, value))
        {
          RaisePropertyChangedEvent(nameof(ProxyDetailsVisibility));
        }
      }
    }
    #endregion


    #region ProxyDetailsVisibility property

    /// <summary>
    /// Same rule as SecurityDetailsVisibility, driven by ProxyMode.
    /// </summary>
    public Visibility ProxyDetailsVisibility => ProxyMode != ProxyMode.None ? Visibility.Visible : Visibility.Hidden;

    #endregion


    #region ProxyServerAddress property

    public string ProxyServerAddress { get { return _storageof_ProxyServerAddress; } set { SetValue(ref _storageof_ProxyServerAddress, value); } }

    #endregion


    #region ProxyPort property

    /// <summary>
    /// Kept as a string so any text can be bound and then flagged by the IDataErrorInfo indexer.
    /// </summary>
    public string ProxyPort { get { return _storageof_ProxyPort; } set { SetValue(ref _storageof_ProxyPort, value); } }

    #endregion


    #region ProxyByPass property

    public string ProxyByPass { get { return _storageof_ProxyByPass; } set { SetValue(ref _storageof_ProxyByPass, value); } }

    #endregion


    #region Updating property

    public bool Updating { get { return _storageof_Updating; } set { SetValue(ref _storageof_Updating, value); } }

    #endregion


    #region DialogResult property

    public bool? DialogResult { get { return _storageof_DialogResult; } set { SetValue(ref _storageof_DialogResult, value); } }
    #endregion
    #endregion


    #region Commands

    public RelayCommand CanCloseCommand { get; private set; }

    public RelayCommand OKButtonCommand { get; private set; }
    #endregion


    #region Nonpublic Fields

    /// <summary>
    /// Stays null in add mode; Save edits a merged copy inside its own PRDM2Config rather than this
    /// row.
    /// </summary>
    WLANRow _WLANRow;

    #endregion



    #region Nonpublic data model

    #region SSID properties

    string _storageof_SSID;
    #endregion


    #region SecurityMode property

    SecurityMode _storageof_SecurityMode;
    #endregion


    #region Password property

    string _storageof_Password;
    #endregion


    #region ProxyMode properties

    ProxyMode _storageof_ProxyMode;
    #endregion


    #region ProxyServerAddress property

    string _storageof_ProxyServerAddress;
    #endregion


    #region ProxyPort property

    string _storageof_ProxyPort;
    #endregion


    #region ProxyByPass property

    string _storageof_ProxyByPass;
    #endregion


    #region Updating properties

    bool _storageof_Updating;
    #endregion
    #endregion



    #region DialogResult property

    bool? _storageof_DialogResult;
    #endregion
  }
  #endregion
}
