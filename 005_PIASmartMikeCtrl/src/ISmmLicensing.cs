/*
 * Declares a one-method COM interface whose argument-less BeginRequestLicense call is forwarded by
 * interop to the native licensing object.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
namespace PIA.SmartMikeCtrl
{
	[Guid("8B0880D6-445C-4161-AF06-8470058FA04C")]
	[TypeLibType(4288)]
	[ComImport]
	public interface ISmmLicensing
	{
		[DispId(1)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		void BeginRequestLicense();
	}
}
