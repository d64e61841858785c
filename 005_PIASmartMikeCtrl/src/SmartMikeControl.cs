using System;
using System.Runtime.InteropServices;

namespace PIA.SmartMikeCtrl
{
	/// <summary>
	/// Coclass interface of the SmartMikeControl server: its default interface and its event source.
	/// It shares the Guid of ISmartMikeControl, as type library import gives it.
	/// </summary>
	[ComImport]
	[Guid("8616765D-9E51-482A-9FFE-F7237CEFB5C0")]
	[CoClass(typeof(SmartMikeControlClass))]
	public interface SmartMikeControl : ISmartMikeControl, _ISmartMikeControlEvents_Event
	{
	}

	/// <summary>
	/// Event interface of _ISmartMikeControlEvents. Handlers are attached through the add_ and
	/// remove_ methods of _ISmartMikeControlEvents_EventProvider.
	/// </summary>
	[ComVisible(false)]
	[ComEventInterface(typeof(_ISmartMikeControlEvents), typeof(_ISmartMikeControlEvents_EventProvider))]
	[TypeLibType(16)]
	public interface _ISmartMikeControlEvents_Event
	{
	}

	/// <summary>
	/// Device information object returned by get_DeviceInfo and get_DeviceInfoFromId.
	/// </summary>
	public interface SmmDeviceInfo
	{
	}

	[ComImport]
	[Guid("F67B1825-1AFA-4E07-A3D6-42D508B53234")]
	[CoClass(typeof(SmmDeviceConfigurationClass))]
	public interface SmmDeviceConfiguration : ISmmDeviceConfiguration
	{
	}

	[ComImport]
	[Guid("6851A74A-89E0-4A0F-B722-90A8BD4FF966")]
	[CoClass(typeof(SmmFirmwareDataClass))]
	public interface SmmFirmwareData : ISmmFirmwareData
	{
	}

	[ComImport]
	[Guid("8B0880D6-445C-4161-AF06-8470058FA04C")]
	[CoClass(typeof(SmmLicensingClass))]
	public interface SmmLicensing : ISmmLicensing
	{
	}
}
