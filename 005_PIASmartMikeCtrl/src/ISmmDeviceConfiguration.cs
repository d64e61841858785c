/*
 * Declares a one-method COM interface whose UploadConfiguration call is forwarded by interop to
 * the native configuration object.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
namespace PIA.SmartMikeCtrl
{
	[Guid("F67B1825-1AFA-4E07-A3D6-42D508B53234")]
	[TypeLibType(4288)]
	[ComImport]
	public interface ISmmDeviceConfiguration
	{
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(1)]
		void UploadConfiguration();
	}
}
