using System;
using System.ComponentModel;
using System.IO;
using System.Linq.Expressions;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using ValdeZa.SpeechExec.Common.Enums;
using ValdeZa.SpeechExec.Common.Utility;
using SpExec.Common.Environment;
using SpExec.Core.UI.Wpf.Mvvm.Foundation;

namespace ValdeZa.SpeechExec.UICommon.ViewModel
{
  /// <summary>
  /// This is a view model class for the application's splash screen.
  /// </summary>
  public class SplashScreenVM : ObservableObject
  {
    #region Property changed event args

    private static readonly PropertyChangedEventArgs _StartupProgressTextChangedArgs = CreateArgs<SplashScreenVM>(o => o.StartupProgressText);
    private static readonly PropertyChangedEventArgs _EnterpriseLicenseInfoChangedArgs = CreateArgs<SplashScreenVM>(o => o.EnterpriseLicenseInfo);

    #endregion

    #region Private fields

    private string _startupProgressText;
    private string _enterpriseLicenseInfo;
    private string _logoFilePath;
    private bool _logoFileExists;

    #endregion

    /// <summary>
    /// isAuthor selects the "Dictate" folder, otherwise "Transcribe"; the logo is always read from
    /// the "en" subfolder.
    /// </summary>
    public SplashScreenVM(bool isAuthor)
    {
      Trace.LogEnter("SplashScreenVM", "SplashScreenVM");

      // Construct logo file path to the application level specific folder under common application data
      var appLevel = isAuthor ? "Dictate" : "Transcribe";
      _logoFilePath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData),
        "Zentevik Speech\\SpeechExec Enterprise\\Enterprise " + appLevel + "\\en", "splash_tl_1x.png");

      // Existence is checked once here; a file added or removed later is not seen by
      // LogoFileExists or LogoImage.
      _logoFileExists = DirectoryHelper.CommonFastFileExists(_logoFilePath, FileExistsCheckMethod.GetAttributes);

      Trace.LogDebug("Splash screen logo file path: " + _logoFilePath);
      Trace.LogDebug("Splash screen logo file exists: " + (_logoFileExists ? "yes" : "no"));
    }

    /// <summary>
    /// Get current application level.
    /// </summary>
    public ApplicationLevel ApplicationLevel { get; set; }

    /// <summary>
    /// Get current product name and its version.
    /// </summary>
    public string ProductNameAndVersion { get; set; }

    /// <summary>
    /// Get copyright text that contains also current year.
    /// </summary>
    public string CopyrightText { get; set; }

    /// <summary>
    /// Get logo image to be shown on splash screen. Resource files are expected to be shipped under common application data folder.
    /// </summary>
    public ImageSource LogoImage
    {
      // Builds a new BitmapImage on every read. A load failure is logged and gives null, so the
      // splash still shows without a logo.
      get
      {
        ImageSource imageSource;

        if (_logoFileExists)
        {
          try
          {
            imageSource = new BitmapImage(new Uri(_logoFilePath));
          }
          catch (Exception e)
          {
            Trace.LogDebug("Splash screen logo image couldn't be loaded. Error reason: " + e.Message);
            imageSource = null;
          }
        }
        else
        {
          imageSource = null;
        }

        return imageSource;
      }
    }

    /// <summary>
    /// Is logo file present in file system or not.
    /// </summary>
    public bool LogoFileExists
    {
      get { return _logoFileExists; }
    }

    /// <summary>
    /// Get or set custom startup progress information message.
    /// </summary>
    public string StartupProgressText
    {
      get { return _startupProgressText; }
      set
      {
        if (_startupProgressText != value)
        {
          _startupProgressText = value;
          RaisePropertyChanged(_StartupProgressTextChangedArgs);
        }
      }
    }

    public string EnterpriseLicenseInfo
    {
      get { return _enterpriseLicenseInfo; }
      set
      {
        if (_enterpriseLicenseInfo != value)
        {
          _enterpriseLicenseInfo = value;
          RaisePropertyChanged(_EnterpriseLicenseInfoChangedArgs);
        }
      }
    }
  }
}
