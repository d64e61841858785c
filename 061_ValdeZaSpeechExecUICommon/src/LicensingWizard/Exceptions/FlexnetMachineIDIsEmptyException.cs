/*
 * Parameterless exception signalling that the Flexnet machine ID was empty.
 */
using System;

namespace ValdeZa.SpeechExec.UICommon.LicensingWizard.Exceptions
{
	public class FlexnetMachineIDIsEmptyException : Exception
	{
		public FlexnetMachineIDIsEmptyException()
		{
		}
	}
}
