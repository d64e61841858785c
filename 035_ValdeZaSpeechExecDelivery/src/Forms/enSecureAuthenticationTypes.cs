/*
 * Secure connection choices numbered from 0, off, to 3, SSL.
 */
namespace ValdeZa.SpeechExec.Delivery.Forms
{
	internal enum enSecureAuthenticationTypes
	{
		OFF = 0,
		TLS_IF_AVAILABLE = 1,
		TLS = 2,
		SSL = 3
	}
}
