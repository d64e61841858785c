using System;
using System.Runtime.InteropServices;
using System.Text;
using System.Windows.Forms;
using ValdeZa.SpeechExec.Common.Audio;
using ValdeZa.SpeechExec.Common.Constants;
using ValdeZa.SpeechExec.Common.Enums;

namespace ValdeZa.SpeechExec.Common.API
{
  /// <summary>
  /// External APIHelper class(non .NET specific). 
  /// This class defines the APIs which uses Operating System APIs and external third party APIs
  /// to support additional functionalities which doesnt have support from .Net Framework class libraries
  /// </summary>
  public sealed class APIHelper
  {
    #region Windows Constants
    public const int WM_PAINT = 0x0F;

    public const int WM_SYSCOMMAND = 0x000112;
    public const int SC_CLOSE = 0x00F060;

    public const int WM_HOTKEY = 0x0312;

    public const int WM_SHOWWINDOW = 0x00000018;
    public const int WM_SIZE = 0x0005;
    public const int WM_CLOSE = 0x00000010;
    public const int WM_QUERYENDSESSION = 0x00000011;

    public const int WM_ACTIVATEAPP = 0x001C;
    public const int SC_RESTORE = 0xF120;
    public const int WM_KEYDOWN = 0x0100;
    public const int WM_COMMAND = 0x0111;
    public const int SC_MINIMIZE = 0xF020;
    public const int SW_MINIMIZE = 6;
    public const int SW_SHOWMINIMIZED = 2;
    public const int SW_SHOWMAXIMIZED = 3;
    public const int SW_SHOW = 0x05;
    public const int HWND_TOPMOST = -1;

    public const int SWP_NOACTIVATE = 0x0010;
    public const int SWP_NOZORDER = 0x0004;
    public const int SW_SHOWNOACTIVATE = 4;

    public const int WM_WINDOWPOSCHANGED = 0x0047;

    public const int WM_USER = 0x400;
    public const int WM_CANCELMODE = 0x1F;
    public const int WM_NCACTIVATE = 0x0086;
    public const int WM_PARENTNOTIFY = 0x0210;
    public const int WM_ACTIVATE = 0x0006;
    public const int WM_NCLBUTTONDBLCLK = 0x00A3;

    /// <summary>
    /// posted by External tools(Win tray,License manager etc) to Spexec to show main form
    /// WPARAM - Empty
    /// LPARAM - Empty
    /// </summary>
    public const int WM_SHOWSPEXECMAINFORM = WM_USER + 123; //0x400(WM_USER) + 0x7B
    #endregion

    #region  Audio Constants
    public const string SMAUDIO_INTEGRATOR_DEFAULT = "SM";  //SM refers to SpeechMike..Will be there for perpetuity..dont worry..

    public const int SMAUDIO_SET_DEFAULT = 0;

    /// <summary>
    /// Error code that the SmAudwd calls can return; callers compare the Int32 result of
    /// SMLoadAudioSettings or SMSaveAudioSettings against it.
    /// </summary>
    public const int SMAUDIO_ERR_NOT_PERSISTENT = 39200;

    /// <summary>
    /// Version value for the dwVersion field of SMAUDIOINFO.
    /// </summary>
    public const uint SMAUDIO_CURRENT_VERSION = 2;
    #endregion
    #region  Misc Constants
    public const uint WS_EX_TOPMOST = 0x00000008;
    public const int WS_EX_NOACTIVATE = 0x08000000; // no taskbar button even if WS_VISIBLE is set..

    public const int CP_NOCLOSE_BUTTON = 0x0200;

    /// <summary>
    /// Note this is smaller than MAX_FILE_PATH; the two are separate limits and must not be
    /// swapped.
    /// </summary>
    public const int MAX_PATH = 248;
    public const int MAX_FILE_PATH = 260;
    #endregion

    #region Audio P/Invoke signatures
    /// <summary>
    /// Layout is passed by ref to SmAudwd, so field order and widths must stay as they are. dwSize
    /// normally holds the size of this struct before the call.
    /// </summary>
    public struct SMAUDIOINFO
    {
      public UInt32 dwSize;
      public UInt32 dwSilenceDetectionLevel;
      public UInt32 dwOutVolumeMaster;
      public UInt32 dwOutVolumeChannel;
      public UInt32 dwInVolumeMaster;
      public UInt32 dwInVolumeChannel;
      public UInt32 dwMicPlacement;
      public UInt32 dwVersion;
      public Int32 lReserved;
    };		// SMAUDIOINFO
    //
    // Signature returns	int SMLoadAudioSettings(string pszUserName, string pszIntegrator, UINT nSet,
    //                                              SMAUDIOINFO wfxDst, int reserved);
    // Argument pszIntegrator is not used elsewhere the value "SM" should always be passed.
    // Argument nSet must contain SMAUDIO_SET_DEFAULT.
    //
    [DllImport("SmAudwd", CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall, EntryPoint = "SMLoadAudioSettings")]
    public static extern System.Int32 SMLoadAudioSettings([In, MarshalAs(UnmanagedType.LPStr)] string userName,
                      [In, MarshalAs(UnmanagedType.LPStr)] string integrator, System.Int32 set, ref SMAUDIOINFO pwfxDst, System.Int32 reserved);

    // Signature returns	int SMSaveAudioSettings(string pszUserName, string pszIntegrator, UINT nSet,
    //                                             SMAUDIOINFO wfxDst, int reserved);
    // Argument pszIntegrator is not used elsewhere the value "SM" should always be passed.
    // Argument nSet must contain SMAUDIO_SET_DEFAULT.
    //
    [DllImport("SmAudwd", CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall, EntryPoint = "SMSaveAudioSettings")]
    public static extern System.Int32 SMSaveAudioSettings([In, MarshalAs(UnmanagedType.LPStr)] string userName,
                      [In, MarshalAs(UnmanagedType.LPStr)] string integrator, System.Int32 set, ref SMAUDIOINFO pwfxDst, System.Int32 reserved);
    #endregion

    #region P/Invoke signatures
    /// <summary>
    /// External DLL function import to create/set Process environment variable
    /// </summary>
    [DllImport("kernel32.dll", CharSet = CharSet.Auto, SetLastError = true)]
    public static extern bool SetEnvironmentVariable(
        string lpName,
        string lpValue
    );

    [DllImport("user32.dll")]
    public static extern System.Int32 FindWindow(String sCls, String sWnd);

    [DllImport("user32.dll")]
    public static extern bool PostMessage(System.Int32 iWnd, System.Int32 iCmd
            , System.Int32 iWPar, System.Int32 iLPar);

    [DllImport("user32.dll")]
    public static extern bool SetWindowPos(IntPtr hWnd, System.Int32 hWndInsertAfter,
                  System.Int32 X, System.Int32 Y, System.Int32 cx, System.Int32 cy, uint uFlags);

    /// <summary>
    /// Flags of SetWindowPos.
    /// </summary>
    public enum SWP : uint
    {
      NOACTIVATE = 0x0010
    }

    [DllImport("user32.dll")]
    public static extern bool ShowWindow(IntPtr hWnd, System.Int32 nCmdShow);

    [DllImport("shell32.dll")]
    public static extern System.Int32 ShellExecute(IntPtr hWnd,
      String sOperation,
      String sFile,
      String sParameters,
      String sDirectory,
      System.Int32 nShowCmd);

    /// <summary>
    /// The explicit ANSI entry point means paths with characters outside the current code page
    /// cannot be passed intact.
    /// </summary>
    [DllImport("kernel32.dll", EntryPoint = "GetDiskFreeSpaceExA", ExactSpelling = true, CharSet = CharSet.Ansi, SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    public static extern bool GetDiskFreeSpaceEx(
            string src,
            out long freeBytesAvailable,
            out long totalNumberOfBytes,
            out long totalNumberOfFreeBytes
            );

    [DllImport("kernel32.dll")]
    public static extern System.Int32 GetTempPath(System.Int32 iBufferLength
          , System.Text.StringBuilder sBuffer);

    [DllImport("kernel32.dll")]
    public static extern IntPtr CreateToolhelp32Snapshot(uint flags, uint processid);

    [DllImport("kernel32.dll")]
    public static extern bool CloseHandle(IntPtr handle);

    /// <summary>
    /// Argument cb is the size of procIds in bytes, not its element count, so 256 ids means cb =
    /// 1024. cbNeeded returns the bytes actually written; divide by 4 to get the number of ids.
    /// </summary>
    [DllImport("psapi.dll")]
    public static extern long EnumProcesses([MarshalAs(UnmanagedType.LPArray, ArraySubType = UnmanagedType.I4)] int[] procIds, int cb, ref int cbNeeded);

    /// <summary>
    /// ANSI entry point: the StringBuilder capacity passed as size counts single-byte characters.
    /// </summary>
    [DllImport("psapi.DLL", EntryPoint = "GetModuleFileNameExA", ExactSpelling = true, CharSet = CharSet.Ansi, SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    public static extern int GetModuleFileNameEx(IntPtr hProcess, System.Int32 hModule, System.Text.StringBuilder name, int size);

    /// <summary>
    /// The module handles are marshalled as 32-bit ints, and cb is the array size in bytes just as
    /// with EnumProcesses.
    /// </summary>
    [DllImport("psapi.dll")]
    public static extern int EnumProcessModules(IntPtr hProcess, [MarshalAs(UnmanagedType.LPArray, ArraySubType = UnmanagedType.I4)] int[] hModules, int cb, ref int cbNeeded);

    /// <summary>
    /// Must match the native PROCESSENTRY32 layout in field order and sizes, because Process32First
    /// and Process32Next fill it in place. dwSize must be set to Marshal.SizeOf of this struct
    /// before the first call.
    /// </summary>
    [StructLayoutAttribute(LayoutKind.Sequential, CharSet = CharSet.Auto)]
    public struct ProcessEntry32
    {
      public uint dwSize;
      public uint usage;
      public uint procId;
      /// <summary>
      /// Fixed-length inline buffers; changing SizeConst changes the marshalled struct size and the
      /// native call would then read or write past the fields.
      /// </summary>
      [MarshalAs(UnmanagedType.ByValArray, SizeConst = 24)]
      public byte[] th32DefaultHeapID;
      [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 320)]
      public string szExeFile;
    }

    [DllImport("kernel32.dll", CharSet = CharSet.Auto)]
    public static extern int Process32First(IntPtr handle, ref ProcessEntry32 pe);

    [DllImport("kernel32.dll", CharSet = CharSet.Auto)]
    public static extern int Process32Next(IntPtr handle, ref ProcessEntry32 pe);


    [DllImport("kernel32.dll")]
    public static extern IntPtr OpenProcess(int flags, bool fInherit, int PID);
    [DllImport("kernel32.dll")]
    public static extern bool TerminateProcess(IntPtr hProcess, uint ExitCode);

    [DllImport("user32.dll")]
    public static extern bool LockWindowUpdate(System.Int32 hWnd);

    [DllImport("user32.dll")]
    public static extern System.Int32 GetDesktopWindow();

    [DllImport("user32.dll")]
    public static extern System.Int32 GetDC(System.Int32 hWnd);

    [DllImport("gdi32.dll")]
    public static extern System.Int32 GetDeviceCaps(System.Int32 hDC, System.Int32 iMeasureIndex);

    [DllImport("user32.dll")]
    public static extern System.Int32 ReleaseDC(System.Int32 hWnd, System.Int32 hDC);

    [DllImport("user32.dll")]
    public static extern bool WinHelp(System.Int32 hWndMain, String lpszHelp,
                    System.Int32 uCommand, System.Int32 dwData);

    [DllImport("hhctrl.ocx")]
    public static extern bool HtmlHelp(System.Int32 hWndMain, String lpszHelp,
                    System.Int32 uCommand, System.Int32 dwData);

    [DllImport("user32.DLL")]
    public static extern bool SetForegroundWindow(System.IntPtr hWnd);

    [DllImport("user32.DLL")]
    public static extern bool IsIconic(System.IntPtr hWnd);

    [DllImport("user32.DLL")]
    public static extern bool OpenIcon(System.IntPtr hWnd);

    /// <summary>
    /// Activates a specified window as the active window. 
    /// This function does not bring the window into the foreground; use the SetForegroundWindow function for that purpose. 
    /// To activate a window, the calling thread must be the foreground thread, or the function must be called when processing a message (such as WM_KEYDOWN) that was posted by the foreground thread.
    /// </summary>
    /// <param name="hWnd">[in] Handle to the top-level window to be activated. </param>
    /// <returns> If the function succeeds, the return value is the handle to the window that was previously active. </returns>
    [DllImport("user32.DLL")]
    public static extern IntPtr SetActiveWindow(System.IntPtr hWnd);

    /// <summary>
    /// cchReturn must not exceed the StringBuilder capacity, otherwise the native call can write
    /// past the buffer.
    /// </summary>
    [DllImport("WINMM.DLL")]
    public static extern int mciSendString(string lpszCommand, [Out] System.Text.StringBuilder lpszReturnString,
                                System.Int32 cchReturn, System.Int32 hwndCallback);
    [DllImport("WINMM.DLL")]
    public static extern bool mciGetErrorString(System.Int32 errVal, [Out] System.Text.StringBuilder lpszReturnString,
                                System.Int32 cchReturn);


    [DllImport("kernel32.dll")]
    public static extern int GetPrivateProfileString(string lpAppName, string lpKeyName, string lpDefault,
                [Out] System.Text.StringBuilder lpReturnedString, int nSize, string lpFileName);

    [DllImport("kernel32.dll")]
    public static extern int GetPrivateProfileInt(string lpAppName, string lpKeyName, int iDefault,
                string lpFileName);

    [DllImport("kernel32.dll")]
    public static extern bool WritePrivateProfileString(string lpAppName, string lpKeyName, string lpString,
               string lpFileName);

    /// <summary>
    /// The section is returned as NUL-separated key=value strings ending in a double NUL; the
    /// return value is the number of characters copied, excluding the final NUL.
    /// </summary>
    [DllImport("kernel32.dll")]
    public static extern int GetPrivateProfileSection(string lpAppName, [Out] byte[] lpReturnedString,
                                                      int nSize, string lpFileName);

    [DllImport("kernel32.dll")]
    public static extern bool WritePrivateProfileSection(string lpAppName, byte[] data, string lpFileName);

    /// <summary>
    /// Section names come back NUL-separated in lpReturnedString, and the list ends with a double
    /// NUL.
    /// </summary>
    [DllImport("kernel32.dll")]
    public static extern int GetPrivateProfileSectionNames(byte[] lpReturnedString, int nSize, string lpFileName);

    [DllImport("user32.dll")]
    public static extern bool FlashWindow(System.Int32 hWnd, bool bInvert);

    [DllImport("kernel32.dll")]
    public static extern bool Beep(System.Int32 freq, System.Int32 duration);

    [DllImport("user32.dll")]
    public static extern bool SystemParametersInfo(System.Int32 action, System.Int32 param,
                ref System.Int32 pvParam, System.Int32 winIni);

    [DllImport("User32.dll", CharSet = CharSet.Auto)]
    public static extern bool RegisterHotKey(IntPtr hWnd, int id, UInt32 fsModifiers, UInt32 vk);

    [DllImport("User32.dll", CharSet = CharSet.Auto)]
    public static extern bool UnregisterHotKey(IntPtr hWnd, int id);

    [DllImport("kernel32.dll")]
    public static extern int GetLastError();

    [DllImport("kernel32.dll")]
    public static extern IntPtr LoadLibrary(string dllToLoad);

    [DllImport("kernel32.dll")]
    public static extern bool FreeLibrary(IntPtr hModule);
    #endregion

    #region Misc P/Invoke
    /// <summary>
    /// The delegate passed in must stay referenced until EnumWindows returns so that the GC does
    /// not collect it during the callback.
    /// </summary>
    [DllImport("user32.dll")]
    public static extern bool
      EnumWindows(EnumWindowsProcType lpEnumFunc, ref IntPtr lParam);

    public delegate bool EnumWindowsProcType(IntPtr hWnd, ref IntPtr lParam);

    [DllImport("user32.dll")]
    public static extern int GetWindowText(IntPtr hWnd, StringBuilder lpString, int nMaxCount);

    [DllImport("User32.dll")]
    public static extern bool GetWindowInfo(IntPtr hwnd, ref WINDOWINFO pwi);

    [DllImport("user32.dll", SetLastError = true)]
    public static extern uint GetWindowThreadProcessId(IntPtr hWnd, out uint processId);

    /// <summary>
    /// Matches the native WINDOWPOS layout, for example when read from the lParam of
    /// WM_WINDOWPOSCHANGED with Marshal.PtrToStructure.
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]

    public struct WINDOWPOS
    {
      public IntPtr hWnd;
      public IntPtr hwndInsertAfter;
      public Int32 x;
      public Int32 y;
      public Int32 cx;
      public Int32 cy;
      public Int32 flags;
    }

    /// <summary>
    /// cbSize must be set to Marshal.SizeOf(WINDOWINFO) before calling GetWindowInfo.
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    public struct WINDOWINFO
    {
      public UInt32 cbSize;
      public RECT rcWindow;
      public RECT rcClient;
      public UInt32 dwStyle;
      public UInt32 dwExStyle;
      public UInt32 dwWindowStatus;
      public UInt32 cxWindowBorders;
      public UInt32 cyWindowBorders;
      public UInt16 atomWindowType;
      public UInt16 wCreatorVersion;
    }

    /// <summary>
    /// Stores edges rather than width and height: Left=10, Right=30 gives Width 20.
    /// </summary>
    [Serializable, StructLayout(LayoutKind.Sequential)]
    public struct RECT
    {
      public int Left;
      public int Top;
      public int Right;
      public int Bottom;

      #region Constructors
      public RECT(int left_, int top_, int right_, int bottom_)
      {
        Left = left_;
        Top = top_;
        Right = right_;
        Bottom = bottom_;
      }

      public RECT(System.Drawing.Rectangle bounds)
      {
        Left = bounds.Left;
        Top = bounds.Top;
        Right = bounds.Right;
        Bottom = bounds.Bottom;
      }
      #endregion Constructors

      public int Height
      {
        get { return Bottom - Top; }
      }

      public int Width
      {
        get { return Right - Left; }
      }

      public System.Drawing.Size Size
      {
        get { return new System.Drawing.Size(Width, Height); }
      }

      public System.Drawing.Point Location
      {
        get { return new System.Drawing.Point(Left, Top); }
      }

      public System.Drawing.Rectangle ToRectangle()
      {
        return System.Drawing.Rectangle.FromLTRB(Left, Top, Right, Bottom);
      }

      public static RECT FromRectangle(System.Drawing.Rectangle rectangle)
      {
        return new RECT(rectangle.Left, rectangle.Top, rectangle.Right, rectangle.Bottom);
      }

      /// <summary>
      /// Width and Height are rotated into different bit positions, so rectangles with equal edges
      /// hash equal. Bits shifted out at one end come back at the other, so no information is
      /// dropped.
      /// </summary>
      public override int GetHashCode()
      {
        //This seeems to be what the ValueType base class provides as implementation of GetHashCode, 
        //but it seems possible to override in this case...
        return (Left ^ ((Top << 13) | (Top >> 0x13)) ^ ((Width << 0x1a) | (Width >> 6)) ^ ((Height << 7) | (Height >> 0x19)));
      }

      /// <summary>
      /// The implicit conversions in both directions are lossless because both sides hold the same
      /// four edges.
      /// </summary>
      public static implicit operator System.Drawing.Rectangle(RECT rect)
      {
        return rect.ToRectangle();
      }

      public static implicit operator RECT(System.Drawing.Rectangle rect)
      {
        return FromRectangle(rect);
      }
    }
    #endregion

    #region UXTHEME Declarations
    [DllImport("UxTheme.dll")]
    public static extern int IsThemeActive();

    [DllImport("UxTheme.dll")]
    public static extern IntPtr OpenThemeData(
        IntPtr hWnd,
        [MarshalAs(UnmanagedType.LPTStr)]
        string classList);

    [DllImport("UxTheme.dll")]
    public static extern void CloseThemeData(IntPtr hTheme);

    [DllImport("UxTheme.dll")]
    public static extern void DrawThemeBackground(
        IntPtr hTheme,
        IntPtr hDC,
        int partId,
        int stateId,
        ref RECT rect,
        ref RECT clipRect);
    #endregion

    #region Audio interop

    /// <summary>
    /// The driver handle and the last argument are fixed at 0, so enumeration runs over all
    /// installed ACM drivers. The native int result is cast to MMSYSERREnum even when the code is
    /// not one of its listed members.
    /// </summary>
    public static MMSYSERREnum acmFormatTagEnum(ref ACMFORMATTAGDETAILS acmFormatTagDet, DelAcmFormatTagEnumCallback callback, IntPtr dwInstance)
    {
      return (MMSYSERREnum)acmFormatTagEnumW(0, ref acmFormatTagDet, callback, dwInstance, 0);
    }

    /// <summary>
    /// The callback must stay alive for the whole call. dwInstance is passed through unchanged to
    /// every callback invocation.
    /// </summary>
    public static MMSYSERREnum acmFormatEnum(ref ACMFORMATDETAILS acmFormatDet, DelAcmFormatEnumCallback callback, int dwInstance, int enumerationFlags)
    {
      return (MMSYSERREnum)acmFormatEnumW(0, ref acmFormatDet, callback, dwInstance, enumerationFlags);
    }


    [DllImport("msacm32", ExactSpelling = true, CharSet = CharSet.Unicode)]
    private static extern int acmFormatTagEnumW(int hACMDriver, ref ACMFORMATTAGDETAILS acmFormatTagDet, DelAcmFormatTagEnumCallback callback, IntPtr dwInstance, int iAlwaysZero);

    [DllImport("msacm32", ExactSpelling = true, CharSet = CharSet.Unicode)]
    private static extern int acmFormatEnumW(int hACMDriver, ref ACMFORMATDETAILS acmFormatDet, DelAcmFormatEnumCallback callback, int dwInstance, int enumerationFlags);
    #endregion



    /// <summary>
    /// Flash a window caption irrespective of whether it's in foreground or not and
    /// keep flashing indefinitely
    /// </summary>
    /// <param name="hWndHandle"> Handle to the window which needs flashing</param>
    /// <returns>true on success</returns>
    public static bool FlashWindow(System.IntPtr hWndHandle)
    {
      // ToInt32 throws OverflowException if the handle does not fit in 32 bits, as this
      // FlashWindow overload takes a 32-bit handle.
      return FlashWindow(hWndHandle.ToInt32(), true);
    }

    /// <summary>
    /// Beep the default speaker
    /// </summary>
    public static void Beep()
    {
      try
      {
        // Plays 1000 Hz for 200 ms; any failure is swallowed so that a missing speaker never
        // interrupts the caller.
        Beep(1000, 200);
      }
      catch
      {
        //Do nothing introduced for errorlongtext4491
      }
    }

    /// <summary>
    /// Plays a sound, via win32 api call of sndPlaySound
    /// </summary>
    /// <param name="sFileName">the file name to be played</param>
    /// <param name="flags">operation flags</param>
    [DllImport("Winmm.dll", CharSet = CharSet.Auto)]
    private static extern bool sndPlaySound(string lpszSound, int fuSound);
    public static void sndPlaySound(string sFileName, sndPlaySoundFlags flags)
    {
      // The flags are passed through as their raw int value, so they can be combined with bitwise
      // OR, for example SND_ASYNC | SND_NODEFAULT.
      sndPlaySound(sFileName, (int)flags);
    }

    /// <summary>
    /// Gets the mesasge.WParam.WPMparam LOWORD value used in most WM_ACTIVATE and WM_NCACTIVATE wndproc commands
    /// </summary>
    public static uint getWM_NCACTIVATEWParamLoWord(Message m)
    {
      // The low word carries the activation state. A WParam of 0x00020001 gives 1 here; the high
      // word is discarded.
      return (uint)(m.WParam.ToInt32() & 0xFFFF);
    }

    /// <summary>
    /// Private constructor
    /// </summary>
    private APIHelper()
    {
    }

    /// <summary>
    /// gets the long path name for the given short path name(ex: C:\Progr~1\pspspe~1.0\pspspe~1\bin)
    /// </summary>
    /// <param name="sShortName"> short path name</param>
    /// <returns> long path name</returns>
    [DllImport("kernel32.dll")]
    private static extern uint GetLongPathName(string shortname, StringBuilder longnamebuff, uint buffersize);
    public static string GetLongPathName(string sShortName)
    {
      // A fixed buffer of 256 characters. If the long name needs more, the native call leaves it
      // unfilled and an empty string is returned; the same happens when the path does not exist.
      System.Text.StringBuilder longnamebuff = new System.Text.StringBuilder(256);
      uint buffersize = (uint)longnamebuff.Capacity;
      GetLongPathName(sShortName, longnamebuff, buffersize);
      return longnamebuff.ToString();
    }
  }
  #region PInvoke data types
  /// <summary>
  /// Callback used while enumerating the formats of an ACM driver
  /// </summary>
  public delegate bool DelAcmFormatEnumCallback(int hACMDriverId, ref ACMFORMATDETAILS paftd, IntPtr dwInstance, int fdwSupport);

  /// <summary>
  /// Callback used while enumerating the format tags of an ACM driver
  /// </summary>
  public delegate bool DelAcmFormatTagEnumCallback(int hACMDriverId, ref ACMFORMATTAGDETAILS paftd, IntPtr dwInstance, int fdwSupport);

  /// <summary>
  /// The MMSYSERR enumeration type defines the error return values of some multimedia functions. 
  /// </summary>
  public enum MMSYSERREnum
  {
    /// <summary>
    /// No error. 
    /// </summary>
    MMSYSERR_NOERROR = 0,
    /// <summary>
    /// Invalid handle.
    /// </summary>
    MMSYSERR_INVALHANDLE = 5,
    /// <summary>
    /// Invalid parameter.
    /// </summary>
    MMSYSERR_INVALPARAM = 11,
    /// <summary>
    /// Specified resource is already allocated. 
    /// </summary>
    MMSYSERR_ALLOCATED = 4,
    /// <summary>
    /// Specified device identifier is out of range.
    /// </summary>
    MMSYSERR_BADDEVICEID = 2,
    /// <summary>
    /// Unable to allocate or lock memory. 
    /// </summary>
    MMSYSERR_NOMEM = 7,
  }
  /// <summary>
  /// Special Flags that direct  how sndPlaySound Api Function behaves
  /// </summary>
  [Flags]
  public enum sndPlaySoundFlags
  {
    /// <summary>
    /// Default,Synchronous play back
    /// </summary>
    SND_SYNC = 0x0000,
    /// <summary>
    /// Start sound and return immediately
    /// </summary>
    SND_ASYNC = 0x0001,
    /// <summary>
    /// Dont play default sound if requested sound is not found
    /// </summary>
    SND_NODEFAULT = 0x0002,
    /// <summary>
    /// pszSound points to a memory file containing a WAVE form sound
    /// </summary>
    SND_MEMORY = 0x0004,
    /// <summary>
    /// Put the sound in a loop until the sndPlaySound function is called again without this flag
    /// </summary>
    SND_LOOP = 0x0008,
    /// <summary>
    /// Do not stop any currently playing sound
    /// </summary>
    SND_NOSTOP = 0x0010
  }
  #endregion

}
