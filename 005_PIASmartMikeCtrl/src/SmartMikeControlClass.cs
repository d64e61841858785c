/*
 * Declares the managed COM interop surface for a device-control component: a creatable control
 * class, the dispinterface it raises events through, matching delegate types, status and result
 * enums, and three small classes for configuration, firmware and licensing. Every method is an
 * extern stub marked InternalCall with a runtime code type, so no managed body runs and the
 * runtime forwards each call to the COM object. The control class returns interface references of
 * the kinds the three small classes implement. Devices are addressed by an int InstanceID, which
 * the event callbacks also report, so callers can match notifications to the objects they fetched.
 */
using System;

namespace PIA.SmartMikeCtrl
{
    /// <summary>
    /// ComImport ties the class to the COM coclass with the Guid below, so creating it with new
    /// goes through COM activation. ComSourceInterfaces lists outgoing interfaces in a
    /// null-separated, double-null-terminated string; here it names only the event dispinterface.
    /// ClassInterface(0) is ClassInterfaceType.None, so no extra class interface is generated.
    /// </summary>
    [System.Runtime.InteropServices.ComImport()]
    [System.Runtime.InteropServices.ComSourceInterfaces("PIA.SmartMikeCtrl._ISmartMikeControlEvents\0\0")]
    [System.Runtime.InteropServices.TypeLibType(((short)(2)))]
    [System.Runtime.InteropServices.ClassInterface(((short)(0)))]
    [System.Runtime.InteropServices.Guid("D77FFFA0-A23D-4B4F-9A8E-CACAA2E0CFD7")]
    public class SmartMikeControlClass : ISmartMikeControl, SmartMikeControl, _ISmartMikeControlEvents_Event
    {
        /// <summary>
        /// A failing HRESULT from this call, as from the other extern members, surfaces as a
        /// COMException whose HResult can be compared with the smmError values. That enum includes
        /// smmNotInitialized and smmAlreadyInitialized, which is how out-of-order calls can be told
        /// apart from other failures.
        /// </summary>
        [System.Runtime.InteropServices.DispId(1)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType=System.Runtime.CompilerServices.MethodCodeType.Runtime)]
        public virtual extern void Initialize();
        
        /// <summary>
        /// DispId values identify members for IDispatch callers, so renumbering any of them breaks
        /// late-bound clients even though early-bound calls still compile.
        /// </summary>
        [System.Runtime.InteropServices.DispId(2)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType=System.Runtime.CompilerServices.MethodCodeType.Runtime)]
        public virtual extern void Deinitialize();
        
        /// <summary>
        /// Takes an instance identifier, not a list position; smmDeviceID names zero as
        /// smmAllDevices, the only named value for such an identifier.
        /// </summary>
        [System.Runtime.InteropServices.DispId(4)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType=System.Runtime.CompilerServices.MethodCodeType.Runtime)]
        public virtual extern void RestoreToFactoryDefaults([System.Runtime.InteropServices.In()] int InstanceID);
        
        /// <summary>
        /// Looks a device up by an index, unlike get_DeviceInfoFromId, which takes an InstanceID;
        /// the two parameters are not interchangeable.
        /// </summary>
        [System.Runtime.InteropServices.DispId(5)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType=System.Runtime.CompilerServices.MethodCodeType.Runtime)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        public virtual extern SmmDeviceInfo get_DeviceInfo([System.Runtime.InteropServices.In()] int index);
        
        /// <summary>
        /// The result is marshaled as an interface pointer, so the caller receives a
        /// runtime-callable wrapper over a COM object, not a managed copy of the device data.
        /// </summary>
        [System.Runtime.InteropServices.DispId(6)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType=System.Runtime.CompilerServices.MethodCodeType.Runtime)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        public virtual extern SmmDeviceInfo get_DeviceInfoFromId([System.Runtime.InteropServices.In()] int InstanceID);
        
        /// <summary>
        /// The returned configuration object exposes UploadConfiguration, declared in
        /// SmmDeviceConfigurationClass.
        /// </summary>
        [System.Runtime.InteropServices.DispId(7)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType=System.Runtime.CompilerServices.MethodCodeType.Runtime)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        public virtual extern SmmDeviceConfiguration get_DeviceConfiguration([System.Runtime.InteropServices.In()] int InstanceID);
        
        /// <summary>
        /// The buffer is typed object and marshaled as UnmanagedType.Struct, which is a VARIANT, so
        /// the managed value is converted to a VARIANT before the call. The returned object carries
        /// UpgradeFirmware, which then takes the InstanceID of the target device.
        /// </summary>
        [System.Runtime.InteropServices.DispId(8)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType=System.Runtime.CompilerServices.MethodCodeType.Runtime)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        public virtual extern SmmFirmwareData CreateFirmwareData([System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)] object buffer);
        
        /// <summary>
        /// The returned licensing object exposes BeginRequestLicense; outcomes arrive through the
        /// SMMEventLicenseError and SMMEventLicenseExpiringSoon callbacks, each of which carries an
        /// InstanceID.
        /// </summary>
        [System.Runtime.InteropServices.DispId(9)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType=System.Runtime.CompilerServices.MethodCodeType.Runtime)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        public virtual extern SmmLicensing get_LicensingFromId([System.Runtime.InteropServices.In()] int InstanceID);
        
        /// <summary>
        /// Takes no arguments, unlike UseCustomProxy, which needs an explicit url and port.
        /// </summary>
        [System.Runtime.InteropServices.DispId(10)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType=System.Runtime.CompilerServices.MethodCodeType.Runtime)]
        public virtual extern void UseSystemDefaultManualProxy();
        
        /// <summary>
        /// The url is marshaled as a BSTR and the port as an unsigned 32-bit value, so negative
        /// ports cannot be passed from managed code.
        /// </summary>
        [System.Runtime.InteropServices.DispId(11)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType=System.Runtime.CompilerServices.MethodCodeType.Runtime)]
        public virtual extern void UseCustomProxy([System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string url, [System.Runtime.InteropServices.In()] uint port);
        
        [System.Runtime.InteropServices.DispId(12)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType=System.Runtime.CompilerServices.MethodCodeType.Runtime)]
        public virtual extern void DisableCustomProxyAuthentication();
        
        /// <summary>
        /// Both credentials cross the boundary as BSTRs; DisableCustomProxyAuthentication is the
        /// separate call for the unauthenticated case.
        /// </summary>
        [System.Runtime.InteropServices.DispId(13)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType=System.Runtime.CompilerServices.MethodCodeType.Runtime)]
        public virtual extern void UseCustomProxyAuthentication([System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string username, [System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string password);
    }
    
    /// <summary>
    /// ComVisible(false) keeps these delegate types out of any exported type library. Each delegate
    /// mirrors the parameter list of one method on _ISmartMikeControlEvents, so a signature change
    /// there must be repeated here.
    /// </summary>
    [System.Runtime.InteropServices.ComVisible(false)]
    public delegate void _ISmartMikeControlEvents_SMMEventDeviceConnectedEventHandler([System.Runtime.InteropServices.In()] int InstanceID);
    
    [System.Runtime.InteropServices.ComVisible(false)]
    public delegate void _ISmartMikeControlEvents_SMMEventDeviceDisconnectedEventHandler([System.Runtime.InteropServices.In()] int InstanceID);
    
    /// <summary>
    /// Receives an smmFirmwareTransferError value, which has three named members: write, corrupt
    /// and wrong firmware type.
    /// </summary>
    [System.Runtime.InteropServices.ComVisible(false)]
    public delegate void _ISmartMikeControlEvents_SMMEventFirmwareTransferErrorEventHandler([System.Runtime.InteropServices.In()] int InstanceID, [System.Runtime.InteropServices.In()] smmFirmwareTransferError error);
    
    [System.Runtime.InteropServices.ComVisible(false)]
    public delegate void _ISmartMikeControlEvents_SMMEventFirmwareUpgradeProgressEventHandler([System.Runtime.InteropServices.In()] int InstanceID, [System.Runtime.InteropServices.In()] int percent);
    
    /// <summary>
    /// Carries a second int, errorDetail, beside the enum code, so handlers get more than the
    /// smmLicenseError value alone.
    /// </summary>
    [System.Runtime.InteropServices.ComVisible(false)]
    public delegate void _ISmartMikeControlEvents_SMMEventLicenseErrorEventHandler([System.Runtime.InteropServices.In()] int InstanceID, [System.Runtime.InteropServices.In()] smmLicenseError error, [System.Runtime.InteropServices.In()] int errorDetail);
    
    [System.Runtime.InteropServices.ComVisible(false)]
    public delegate void _ISmartMikeControlEvents_SMMEventLicenseExpiringSoonEventHandler([System.Runtime.InteropServices.In()] int InstanceID);
    
    [System.Runtime.InteropServices.ComVisible(false)]
    public delegate void _ISmartMikeControlEvents_SMMEventMicrophoneStateChangedEventHandler([System.Runtime.InteropServices.In()] int InstanceID, [System.Runtime.InteropServices.In()] smmMicrophoneStatus state);
    
    [System.Runtime.InteropServices.ComVisible(false)]
    public delegate void _ISmartMikeControlEvents_SMMEventUnlockedStateChangedEventHandler([System.Runtime.InteropServices.In()] int InstanceID, [System.Runtime.InteropServices.In()] smmUnlockedStatus state);
    
    /// <summary>
    /// InterfaceType(2) is InterfaceIsIDispatch, so the event source calls these methods through
    /// IDispatch::Invoke by DispId. TypeLibType(4096) is the FDispatchable flag.
    /// </summary>
    [System.Runtime.InteropServices.ComImport()]
    [System.Runtime.InteropServices.TypeLibType(((short)(4096)))]
    [System.Runtime.InteropServices.InterfaceType(((short)(2)))]
    [System.Runtime.InteropServices.Guid("2F4E5FA1-8487-4CD1-904B-0DB9171DED57")]
    public interface _ISmartMikeControlEvents
    {
        /// <summary>
        /// Devices are reported by InstanceID, the same identifier the control class lookups
        /// accept.
        /// </summary>
        [System.Runtime.InteropServices.DispId(1)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType=System.Runtime.CompilerServices.MethodCodeType.Runtime)]
        void SMMEventDeviceConnected([System.Runtime.InteropServices.In()] int InstanceID);
        
        [System.Runtime.InteropServices.DispId(2)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType=System.Runtime.CompilerServices.MethodCodeType.Runtime)]
        void SMMEventDeviceDisconnected([System.Runtime.InteropServices.In()] int InstanceID);
        
        /// <summary>
        /// DispIds here follow their own order, for example progress is 3 and transfer error is 4,
        /// while the delegates above are declared alphabetically; dispatch goes by DispId, so only
        /// these numbers must stay fixed.
        /// </summary>
        [System.Runtime.InteropServices.DispId(3)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType=System.Runtime.CompilerServices.MethodCodeType.Runtime)]
        void SMMEventFirmwareUpgradeProgress([System.Runtime.InteropServices.In()] int InstanceID, [System.Runtime.InteropServices.In()] int percent);
        
        [System.Runtime.InteropServices.DispId(4)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType=System.Runtime.CompilerServices.MethodCodeType.Runtime)]
        void SMMEventFirmwareTransferError([System.Runtime.InteropServices.In()] int InstanceID, [System.Runtime.InteropServices.In()] smmFirmwareTransferError error);
        
        [System.Runtime.InteropServices.DispId(5)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType=System.Runtime.CompilerServices.MethodCodeType.Runtime)]
        void SMMEventMicrophoneStateChanged([System.Runtime.InteropServices.In()] int InstanceID, [System.Runtime.InteropServices.In()] smmMicrophoneStatus state);
        
        [System.Runtime.InteropServices.DispId(6)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType=System.Runtime.CompilerServices.MethodCodeType.Runtime)]
        void SMMEventUnlockedStateChanged([System.Runtime.InteropServices.In()] int InstanceID, [System.Runtime.InteropServices.In()] smmUnlockedStatus state);
        
        /// <summary>
        /// The only event with three arguments; errorDetail travels next to the smmLicenseError
        /// code.
        /// </summary>
        [System.Runtime.InteropServices.DispId(7)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType=System.Runtime.CompilerServices.MethodCodeType.Runtime)]
        void SMMEventLicenseError([System.Runtime.InteropServices.In()] int InstanceID, [System.Runtime.InteropServices.In()] smmLicenseError error, [System.Runtime.InteropServices.In()] int errorDetail);
        
        [System.Runtime.InteropServices.DispId(8)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType=System.Runtime.CompilerServices.MethodCodeType.Runtime)]
        void SMMEventLicenseExpiringSoon([System.Runtime.InteropServices.In()] int InstanceID);
    }
    
    /// <summary>
    /// Each enum carries its own Guid so it keeps a fixed identity in the type library; the numeric
    /// values are what cross the COM boundary.
    /// </summary>
    [System.Runtime.InteropServices.Guid("2270C5CA-3F3D-402D-BEB9-8A762BE2554B")]
    public enum smmUnlockedStatus
    {
        
        smmUnlockedStatusLocked = 0,
        
        smmUnlockedStatusUnlocked = 1,
    }
    
    /// <summary>
    /// Values start at zero, so a default-initialized field of this type reads as
    /// smmFirmwareTransferErrorWrite.
    /// </summary>
    [System.Runtime.InteropServices.Guid("AA2B6490-E46B-4B3A-9C12-73B437CA19FE")]
    public enum smmFirmwareTransferError
    {
        
        smmFirmwareTransferErrorWrite = 0,
        
        smmFirmwareTransferErrorCorrupt = 1,
        
        smmFirmwareTransferErrorWrongFWType = 2,
    }
    
    /// <summary>
    /// Holds a single named value, so any other InstanceID is an unnamed integer and must be
    /// tracked by the caller.
    /// </summary>
    [System.Runtime.InteropServices.Guid("706C828A-C51D-4BAD-9508-5D54892CF77A")]
    public enum smmDeviceID
    {
        
        smmAllDevices = 0,
    }
    
    /// <summary>
    /// These ints are COM result codes: zero means success and every other member is negative, the
    /// COM convention for failure.
    /// </summary>
    [System.Runtime.InteropServices.Guid("0AD34830-4CDE-4662-AE13-1CCA11B5D1E0")]
    public enum smmError
    {
        
        smmOK = 0,
        
        /// <summary>
        /// The first four failure codes are consecutive integers, from -2147188735 up to
        /// -2147188732, and form a group separate from the smmErr codes.
        /// </summary>
        smmNotInitialized = -2147188735,
        
        smmAlreadyInitialized = -2147188734,
        
        smmByteArrayExpected = -2147188733,
        
        smmInvalidDeviceId = -2147188732,
        
        /// <summary>
        /// From smmErrUnknown up to smmErrInvalidParameter the codes run consecutively, -2147221493
        /// through -2147221482; after that the sequence has gaps, so values cannot be computed from
        /// a member's position.
        /// </summary>
        smmErrUnknown = -2147221493,
        
        smmErrNotSupported = -2147221492,
        
        smmErrInitialize = -2147221491,
        
        smmErrInitDevice = -2147221490,
        
        smmErrInitAllDevices = -2147221489,
        
        smmErrInvalidDeviceId = -2147221488,
        
        smmErrReadReport = -2147221487,
        
        smmErrWriteReport = -2147221486,
        
        smmErrMaxDeviceLimitReached = -2147221485,
        
        smmErrDevice = -2147221484,
        
        smmErrAllDevices = -2147221483,
        
        smmErrInvalidParameter = -2147221482,
        
        smmErrNoDeviceConnected = -2147221474,
        
        smmErrSmaNotAccessible = -2147221468,
        
        smmErrWrongFirmwareType = -2147221466,
        
        smmErrFirmwareUpgradeBusy = -2147221465,
        
        smmErrFirmwareUpgradeRecStreamOpen = -2147221464,
        
        smmErrLicenseInfoAlreadySet = -2147221461,
        
        smmErrDisconnected = -2147221460,
    }
    
    /// <summary>
    /// Unlike the smmError codes, these values are positive and start at one, so zero is not a
    /// named license error.
    /// </summary>
    [System.Runtime.InteropServices.Guid("05264F94-962D-4A24-9EDB-5ACF6F60174B")]
    public enum smmLicenseError
    {
        
        /// <summary>
        /// Codes 1 through 7 form one group of license errors.
        /// </summary>
        smmLicenseErrorPoolNotExists = 1,
        
        smmLicenseErrorReassignProhibited = 2,
        
        smmLicenseErrorPoolNotActivated = 3,
        
        smmLicenseErrorPoolExpired = 4,
        
        smmLicenseErrorNotEnoughLicensesInPool = 5,
        
        smmLicenseErrorWrongPoolSecret = 6,
        
        smmLicenseErrorWrongDeviceType = 7,
        
        /// <summary>
        /// Codes from 1000 to 1008 form a second consecutive range, apart from the low group; a
        /// handler can tell the groups apart by comparing against 1000.
        /// </summary>
        smmLicenseErrorCouldntResolveHost = 1000,
        
        smmLicenseErrorHttpResponse = 1001,
        
        smmLicenseErrorHttpRequest = 1002,
        
        smmLicenseErrorSyntaxIncorrect = 1003,
        
        smmLicenseErrorDatabase = 1004,
        
        smmLicenseErrorResponseWrongSize = 1005,
        
        smmLicenseErrorFirmwareInternal = 1006,
        
        smmLicenseErrorLibInternal = 1007,
        
        smmLicenseErrorInvalidResponse = 1008,
    }
    
    /// <summary>
    /// Zero means unmuted, so a default-initialized value reads as unmuted.
    /// </summary>
    [System.Runtime.InteropServices.Guid("81B0DADF-167E-4CB8-8072-6DAF57684884")]
    public enum smmMicrophoneStatus
    {
        
        smmMicrophoneStatusUnmuted = 0,
        
        smmMicrophoneStatusMuted = 1,
    }
    
    /// <summary>
    /// Enabled is 1 and Disabled is 0 even though Enabled is declared first; declaration order has
    /// no effect, only the assigned values count.
    /// </summary>
    [System.Runtime.InteropServices.Guid("616ACE7B-1E2B-4AD0-9AFB-373EB2DFB9BB")]
    public enum smmMuteButtonStatus
    {
        
        smmMuteButtonStatusEnabled = 1,
        
        smmMuteButtonStatusDisabled = 0,
    }
    
    /// <summary>
    /// Holds one named member with the value 16, so it cannot be treated as a zero-based index.
    /// </summary>
    [System.Runtime.InteropServices.Guid("FADE5637-1C97-4197-A8FA-ABFF097B2A16")]
    public enum smmFirmwareDeviceType
    {
        
        smmSmartMikeDuoUsb = 16,
    }
    
    /// <summary>
    /// Like the control class, a ComImport coclass whose single member forwards to COM.
    /// </summary>
    [System.Runtime.InteropServices.ComImport()]
    [System.Runtime.InteropServices.Guid("F11843F7-F333-43CA-8655-CE452144189A")]
    [System.Runtime.InteropServices.ClassInterface(((short)(0)))]
    public class SmmDeviceConfigurationClass : ISmmDeviceConfiguration, SmmDeviceConfiguration
    {
        [System.Runtime.InteropServices.DispId(1)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType=System.Runtime.CompilerServices.MethodCodeType.Runtime)]
        public virtual extern void UploadConfiguration();
    }
    
    /// <summary>
    /// UpgradeFirmware receives the target InstanceID here, not at creation, so one firmware data
    /// object is not tied to a device until this call; progress and errors arrive as
    /// SMMEventFirmwareUpgradeProgress and SMMEventFirmwareTransferError.
    /// </summary>
    [System.Runtime.InteropServices.ComImport()]
    [System.Runtime.InteropServices.Guid("87149FFC-68E3-43B1-A738-2DF73FC9E2BF")]
    [System.Runtime.InteropServices.ClassInterface(((short)(0)))]
    public class SmmFirmwareDataClass : ISmmFirmwareData, SmmFirmwareData
    {
        [System.Runtime.InteropServices.DispId(1)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType=System.Runtime.CompilerServices.MethodCodeType.Runtime)]
        public virtual extern void UpgradeFirmware([System.Runtime.InteropServices.In()] int InstanceID);
    }
    
    /// <summary>
    /// The method name and the void return mean no license result comes back from the call itself;
    /// results are reported through the license events on the control class.
    /// </summary>
    [System.Runtime.InteropServices.ComImport()]
    [System.Runtime.InteropServices.Guid("37E89C97-6737-4946-B010-8B34EADED06A")]
    [System.Runtime.InteropServices.ClassInterface(((short)(0)))]
    public class SmmLicensingClass : ISmmLicensing, SmmLicensing
    {
        [System.Runtime.InteropServices.DispId(1)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType=System.Runtime.CompilerServices.MethodCodeType.Runtime)]
        public virtual extern void BeginRequestLicense();
    }
}
