/*
 * Builds the country and region list for the licensing wizard when no server list is at hand.
 * FillWithDefaults walks the built-in country constants and turns each one into a
 * SpeechProfileCountryWithRegion whose name is looked up in the resources. Of these countries,
 * only Australia, Canada and the United States get hasProvinces set and a region array built from
 * their state constants. The dealer service helper fills the same types from server JSON, using
 * the copy constructor to add regions to each country.
 */
using Newtonsoft.Json;
using ValdeZa.SpeechExec.Common.Resources;
using SpExec.Property.Interface;
using SpExec.Property.UI.UserProperty;
using System.Collections.Generic;

namespace ValdeZa.SpeechExec.UICommon.LicensingWizard.Data
{
	public class SpeechProfileCountryData
	{
		public SpeechProfileCountryWithRegion[] Countries { get; set; }

		/// <summary>
		/// Replaces Countries with a new array in the order of the constant list; any earlier value
		/// is discarded.
		/// </summary>
		public void FillWithDefaults()
		{
			Trace.LogEnter(nameof(SpeechProfileCountryData), nameof(FillWithDefaults));
			var countriesList = new List<SpeechProfileCountryWithRegion>();
			foreach (SelectableEnumValuePair userDemographicsCountry in UserDemographicsConstants.Countries)
			{
				countriesList.Add(CreateSpeechProfileCountryFromUserDemographicsCountry(userDemographicsCountry));
			}

			this.Countries = countriesList.ToArray();
		}

		private SpeechProfileCountryWithRegion CreateSpeechProfileCountryFromUserDemographicsCountry(SelectableEnumValuePair userDemographicsCountry)
		{
			var country = new SpeechProfileCountryWithRegion()
			{
				code = (string)userDemographicsCountry.Value,
				// The resources translate a country name where they have it; otherwise the English name stays.
				name = CommonStrings.ResourceManager.GetString(userDemographicsCountry.DisplayValue) ?? userDemographicsCountry.DisplayValue,
				hasProvinces = false,
				Regions = null
			};

			// Every other country keeps hasProvinces false and Regions null, so code that reads
			// regions must handle null.
			if (userDemographicsCountry.Value == (object)"AU")
			{
				// Australia
				country.hasProvinces = true;
				var regions = new List<SpeechProfileRegion>();
				foreach (SelectableEnumValuePair userDemographicsState in UserDemographicsConstants.AustraliaStates)
				{
					regions.Add(CreateSpeechProfileRegionFromUserDemographicsState(userDemographicsState));
				}
				country.Regions = regions.ToArray();
			}
			else if (userDemographicsCountry.Value == (object)"CA")
			{
				// Canada
				country.hasProvinces = true;
				var regions = new List<SpeechProfileRegion>();
				foreach (SelectableEnumValuePair userDemographicsState in UserDemographicsConstants.CanadaStates)
				{
					regions.Add(CreateSpeechProfileRegionFromUserDemographicsState(userDemographicsState));
				}
				country.Regions = regions.ToArray();
			}
			else if (userDemographicsCountry.Value == (object)"US")
			{
				// Usa
				country.hasProvinces = true;
				var regions = new List<SpeechProfileRegion>();
				foreach (SelectableEnumValuePair userDemographicsState in UserDemographicsConstants.UsaStates)
				{
					regions.Add(CreateSpeechProfileRegionFromUserDemographicsState(userDemographicsState));
				}
				country.Regions = regions.ToArray();
			}

			return country;
		}

		/// <summary>
		/// Region names are taken as they stand, without the resource lookup used for country
		/// names.
		/// </summary>
		private SpeechProfileRegion CreateSpeechProfileRegionFromUserDemographicsState(SelectableEnumValuePair userDemographicsState)
		{
			var region = new SpeechProfileRegion()
			{
				id = (string)userDemographicsState.Value,
				name = userDemographicsState.DisplayValue,
			};

			return region;
		}
	}

	public class SpeechProfileCountryWithRegion : SpeechProfileCountry
	{
		public SpeechProfileRegion[] Regions { get; set; }

		public SpeechProfileCountryWithRegion()
		{
		}

		/// <summary>
		/// Copies only code, name and hasProvinces; Regions stays null until the caller fills it,
		/// and a null country throws NullReferenceException.
		/// </summary>
		public SpeechProfileCountryWithRegion(SpeechProfileCountry country)
		{
			this.code = country.code;
			this.name = country.name;
			this.hasProvinces = country.hasProvinces;
		}
	}

	public class SpeechProfileCountry
	{
		public string code { get; set; }
		public string name { get; set; }
		public bool hasProvinces { get; set; }
	}

	public class SpeechProfileRegion
	{
		public string id { get; set; }
		public string name { get; set; }
	}
}
