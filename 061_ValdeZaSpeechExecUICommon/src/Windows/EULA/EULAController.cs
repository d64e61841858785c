/*
 * Decides which regional license text to show and displays it in a modal window. EulaController
 * reads the locale from the registry, maps its country number to an EulaRegion, passes it into a
 * new EulaVM and reports whether the user accepted. GetEualPostFix turns a region into the postfix
 * that names its text resource.
 */
using System;
using System.Diagnostics;
using System.Windows;
using ValdeZa.SpeechExec.Common;
using ValdeZa.SpeechExec.Common.Utility;
using ValdeZa.SpeechExec.UICommon.Windows.EULA;
using SpExec.Core.UI.Wpf.Windows;
using ValdeZa.SpeechExec.UICommon.Resources;
using SystemSettings = ValdeZa.SpeechExec.Common.SystemSettings;

namespace ValdeZa.SpeechExec.UICommon.Windows.EULA
{
	public class EulaController
	{
		private EulaWindow _eulaWindow;
		private string _windowTitle;
		public const string CURRENT_EULA_VERSION = "11.8";

		public EulaController(string windowTitle)
		{
			Trace.Log("EulaController");
            this._windowTitle = windowTitle;
		}

		public bool ShowEULAWindow(IntPtr ownerHandle, bool isViewOnly = false)
        {
			Trace.LogEnter("EulaController", "ShowEULAWindow");
            // The view model is disposed once the modal dialog returns, which detaches its own
            // property-changed handler.
            using (var eulaVm = new EulaVM(this._windowTitle, this.GetEulaRegionFromRegistry(), isViewOnly))
            {
                this._eulaWindow = new EulaWindow(eulaVm);
                this._eulaWindow.ShowDialog(ownerHandle);
            }
			// A null DialogResult, as when the window is closed without either button, counts as
			// declined.
			return this._eulaWindow.DialogResult ?? false;
		}

		private EulaRegion GetEulaRegionFromRegistry()
		{
			Trace.LogEnter("EulaController", "GetEulaRegionFromRegistry");
			var localeInfoFromRegistry = new SystemSettings.LocaleInfoProvider().GetLocaleInfoFromRegistry;
			// Country number strings map to regions. For example, "1" with locale name "en-CA"
			// gives Canada and any other locale gives UnitedStates, while "32" depends on the UI
			// language setting: "fr" gives PaysEuropeens and anything else gives Nederlands.
			// Unlisted numbers fall to OtherRegions.
			switch (localeInfoFromRegistry.CountryNumber)
			{
				case "1":
					return localeInfoFromRegistry.LocaleName.ToLower() == "en-ca" //Canada
						? EulaRegion.Canada
						: EulaRegion.UnitedStates;
				case "2":
					return EulaRegion.Canada;  //Canada French
				case "32":
					return SystemSettings.CommonRegistrySettings.CommonInstance.UILanguage == "fr"  //Belgium
						? EulaRegion.PaysEuropeens
						: EulaRegion.Nederlands;
				case "34":
					return EulaRegion.Spain;  //Spain
				case "44":	// Great Britain
				case "353":	// Ireland
				case "39":	// Italy
				case "45":	// Denmark
				case "46":	// Sweden
				case "47":	// Norway
				case "358":	// Finland
				case "36":	// Hungary
				case "359":	// Bulgaria
				case "420":	// Czech Republic
				case "30":	// Greece
				case "48":	// Poland
				case "351":	// Portugal
				case "40":	// Rumsnien
				case "421":	// Slowakia
				case "386":	// Slovenia
					return EulaRegion.EUCountries;
				case "61":	// Australia
				case "672":	// Australia Norfolk Islands
					return EulaRegion.Australia;
				case "43":	// Austria
				case "49":	// Germany
				case "423":	// Liechtensten
					return EulaRegion.EuropaischeLander;
				case "33":	// France
				case "377":	// Monaco
					return EulaRegion.PaysEuropeens;
				case "31":	// Netherlands
					return EulaRegion.Nederlands;
				default:
					return EulaRegion.OtherRegions;
			}
		}
	}

	public static class EulaRegionExtensions
	{
		public static EulaPostfix GetEualPostFix(this EulaRegion region)
		{
			// OtherRegions shares the EN_EU postfix with EUCountries. Every EulaRegion value needs
			// a case here, because the view model offers all enum values for selection and an
			// unhandled one throws.
			switch (region)
			{
				case EulaRegion.UnitedStates:
					return EulaPostfix.EN_US;
				case EulaRegion.Canada:
					return EulaPostfix.EN_CAN;
				case EulaRegion.Spain:
					return EulaPostfix.ES_EU;
				case EulaRegion.EUCountries:
					return EulaPostfix.EN_EU;
				case EulaRegion.Australia:
					return EulaPostfix.EN_AUS;
				case EulaRegion.EuropaischeLander:
					return EulaPostfix.DE_EU;
				case EulaRegion.PaysEuropeens:
					return EulaPostfix.FR_EU;
				case EulaRegion.Nederlands:
					return EulaPostfix.NL_EU;
				case EulaRegion.OtherRegions:
					return EulaPostfix.EN_EU;
				default:
					throw new NotImplementedException(
						"DEVNOTE: The given EulaRegion is not supported by GetEulaPostfix!");
			}
		}
	}
}
