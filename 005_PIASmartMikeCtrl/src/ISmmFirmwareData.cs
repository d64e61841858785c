/*
 * Declares a one-method COM interface whose UpgradeFirmware call passes a device InstanceID to the
 * native firmware data object.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
namespace PIA.SmartMikeCtrl
{
	[Guid("6851A74A-89E0-4A0F-B722-90A8BD4FF966")]
	[TypeLibType(4288)]
	[ComImport]
	public interface ISmmFirmwareData
	{
		[DispId(1)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		void UpgradeFirmware([In] int InstanceID);
	}
}
