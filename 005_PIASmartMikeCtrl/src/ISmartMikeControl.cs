/*
 * Declares the COM interface through which the runtime calls the native SmartMike control object:
 * no method has a managed body, COM interop forwards each call, and DispId gives each member's
 * dispatch number for late-bound callers. The get_ methods marked SpecialName are indexed property
 * getters that return further COM interfaces for device info, configuration and licensing.
 * CreateFirmwareData passes a caller buffer, marshaled as a VARIANT, to the native side and
 * returns a firmware data object, and the proxy methods pass their strings as BSTRs.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
namespace PIA.SmartMikeCtrl
{
	[Guid("8616765D-9E51-482A-9FFE-F7237CEFB5C0")]
	[TypeLibType(4288)]
	[ComImport]
	public interface ISmartMikeControl
	{
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(1)]
		void Initialize();

		[DispId(2)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		void Deinitialize();

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(4)]
		void RestoreToFactoryDefaults([In] int InstanceID);

		/// <summary>
		/// get_DeviceInfo looks a device up by position, while the FromId getters below take an
		/// InstanceID.
		/// </summary>
		[return: MarshalAs(UnmanagedType.Interface)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(5)]
		[SpecialName]
		SmmDeviceInfo get_DeviceInfo([In] int index);

		[return: MarshalAs(UnmanagedType.Interface)]
		[DispId(6)]
		[SpecialName]
		[MethodImpl(MethodImplOptions.InternalCall)]
		SmmDeviceInfo get_DeviceInfoFromId([In] int InstanceID);

		[SpecialName]
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(7)]
		[return: MarshalAs(UnmanagedType.Interface)]
		SmmDeviceConfiguration get_DeviceConfiguration([In] int InstanceID);

		[DispId(8)]
		[return: MarshalAs(UnmanagedType.Interface)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		SmmFirmwareData CreateFirmwareData([In][MarshalAs(UnmanagedType.Struct)] object buffer);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[SpecialName]
		[DispId(9)]
		[return: MarshalAs(UnmanagedType.Interface)]
		SmmLicensing get_LicensingFromId([In] int InstanceID);

		[DispId(10)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		void UseSystemDefaultManualProxy();

		[DispId(11)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		void UseCustomProxy([MarshalAs(UnmanagedType.BStr)][In] string url, [In] uint port);

		[DispId(12)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		void DisableCustomProxyAuthentication();

		[DispId(13)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		void UseCustomProxyAuthentication([In][MarshalAs(UnmanagedType.BStr)] string username, [MarshalAs(UnmanagedType.BStr)][In] string password);
	}
}
