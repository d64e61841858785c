/*
 * Fetches countries, provinces and dealers from the dealer directory service for the licensing
 * wizard. The base URL and API key come from common registry settings, with built-in fallbacks.
 * GetCountries uses the built-in country list when the server query fails. QueryDealerItems
 * returns two pseudo items first, followed by any dealers received. Network and parsing errors in
 * both queries are logged instead of thrown.
 */
using Flurl;
using Flurl.Http;
using ValdeZa.SpeechExec.Common.Enums;
using ValdeZa.SpeechExec.Common.SystemSettings;
using ValdeZa.SpeechExec.Common.Utility;
using ValdeZa.SpeechExec.UICommon.LicensingWizard.Data;
using ValdeZa.SpeechExec.UICommon.Resources;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using System.Threading.Tasks;

namespace ValdeZa.SpeechExec.UICommon.LicensingWizard.Helpers
{
	/// <summary>
	///  query the TORDALOR-server for the list of Dealers for this Application Instance.
	/// </summary>
	public class TORDALORDealerServiceHelper
	{
		/// <summary>
		/// A fixed ID that marks the select-a-dealer entry, so it can be told apart from real
		/// dealers and from the unknown dealer, which uses Guid.Empty.
		/// </summary>
		public static readonly Guid SelectDealerPseudoItemID = Guid.Parse("{3C645EA4-60F3-4A5E-AC89-77AEDD61AD10}");
		private ProductName _productCode;

        public bool IsProxyServerUsed { get; set; }

		/// <summary>
		/// Trailing slashes are trimmed from the configured URL; an empty or missing setting falls
		/// back to the built-in address.
		/// </summary>
		private string TORDALORDealerServiceUrl
		{
			get
			{
				string url = CommonRegistrySettings.CommonInstance.DealerDirectoryServiceUrl;
				if (!string.IsNullOrEmpty(url))
				{
					return url.TrimEnd('/');
				}

				return "https://dealer-directory.example/v1";
			}
		}

		/// <summary>
		/// This key is not sent as it is; it is fed to DealerServiceTokenGenerator. An empty
		/// setting falls back to the built-in value.
		/// </summary>
		private string AuthTokenForGetRequest
		{
			get
			{
				string token = CommonRegistrySettings.CommonInstance.DealerDirectoryAPIKeysForGet;
				if (!string.IsNullOrEmpty(token))
				{
					return token;
				}

				return "YOUR_DEALER_DIRECTORY_API_KEY";
			}
		}

		/// <summary>
		/// A new pair is created on each read, with the localized caption as text and
		/// SelectDealerPseudoItemID as value.
		/// </summary>
		public SpExec.Property.Interface.SelectableEnumValuePair SelectDealerPseudoItem
		{
			get
			{
				return new SpExec.Property.Interface.SelectableEnumValuePair(UICommonStrings.TextLicensingWizardDealerServiceSelectDealerPseudoItem, SelectDealerPseudoItemID);
			}
		}

		public static SpExec.Property.Interface.SelectableEnumValuePair UnknownDealerItem
		{
			get
			{
				return new SpExec.Property.Interface.SelectableEnumValuePair(UICommonStrings.TextLicensingWizardDealerServiceUnknownDealer, Guid.Empty);
			}
		}

		public TORDALORDealerServiceHelper(ProductName productCode)
		{
			Trace.LogEnter(nameof(TORDALORDealerServiceHelper), nameof(TORDALORDealerServiceHelper));
			this._productCode = productCode;
		}

		/// <summary>
		///  query the TORDALOR-server for the list of Countries
		/// </summary>
		/// <returns></returns>
		public async Task<SpeechProfileCountryData> GetCountries()
		{
			Trace.LogEnter(nameof(TORDALORDealerServiceHelper), nameof(GetCountries));
			// A null result or null Countries both mean the query failed, so the built-in list
			// from FillWithDefaults is used instead.
			SpeechProfileCountryData countryData = await QueryCountryAndState();
			if ((countryData == null) || (countryData.Countries == null))
			{
				countryData = new SpeechProfileCountryData();
				countryData.FillWithDefaults();
			}

			return countryData;
		}

		private async Task<SpeechProfileCountryData> QueryCountryAndState()
		{
			Trace.LogEnter(nameof(TORDALORDealerServiceHelper), nameof(QueryCountryAndState));
			SpeechProfileCountryData countryData = null;

			// One try covers the whole loop, so a single failed provinces request discards every
			// country, and the method returns null.
			try
			{
				// The language parameter is dropped when the stored UI language code is null.
				var getCountriesUrl = TORDALORDealerServiceUrl.AppendPathSegment("countries")
					.SetQueryParam("language", CommonLanguageSettings.StoredUILanguageCode,
						NullValueHandling.Remove);

				SpeechProfileCountry[] speechProfileCountries =
					await WebApiHelper.I.CreateRequest(getCountriesUrl, 20, this.IsProxyServerUsed).GetAsync().ReceiveJson<SpeechProfileCountry[]>();

				var speechProfileCountriesWithRegions = new List<SpeechProfileCountryWithRegion>();
				// Provinces are requested one country at a time, and only for countries whose
				// hasProvinces is true; the others keep Regions null.
				foreach (var country in speechProfileCountries)
				{
					var countryWithRegion = new SpeechProfileCountryWithRegion(country);
					if (countryWithRegion.hasProvinces)
					{
						var getRegionsUrl = TORDALORDealerServiceUrl.AppendPathSegments("countries", countryWithRegion.code, "provinces");

						SpeechProfileRegion[] regions =
							await WebApiHelper.I.CreateRequest(getRegionsUrl, 20, this.IsProxyServerUsed).GetAsync().ReceiveJson<SpeechProfileRegion[]>();
						countryWithRegion.Regions = regions;
					}

					speechProfileCountriesWithRegions.Add(countryWithRegion);
				}

				countryData = new SpeechProfileCountryData() { Countries = speechProfileCountriesWithRegions.ToArray() };
			}
			catch (Exception ex)
			{
				Trace.LogError(ex);
			}

			return countryData;
		}

		public async Task<SpExec.Property.Interface.SelectableEnumValuePair[]> QueryDealerItems(SpeechProfileDealerRequestData dealerQueryData)
		{
			Trace.LogEnter(nameof(TORDALORDealerServiceHelper), nameof(QueryDealerItems));
			List<SpExec.Property.Interface.SelectableEnumValuePair> dealerItems = new List<SpExec.Property.Interface.SelectableEnumValuePair>();

			// These two items always lead the list. On any failure, including a null
			// dealerQueryData, which throws inside the try, the caller gets just these two.
			dealerItems.Add(SelectDealerPseudoItem);
			dealerItems.Add(UnknownDealerItem);

			try
			{
				// The product and country code are sent unless they are null; the province is
				// added only when it is not empty, and the zip code only along with a province.
				var getDealersUrl = TORDALORDealerServiceUrl.AppendPathSegment("dealers")
					.SetQueryParams(new { wp_product = _productCode.ToString(), country_code = dealerQueryData.CountryCode },
					NullValueHandling.Remove);

				// if province is null or empty then the dealer list belongs to the language and not the province.
				if (!string.IsNullOrEmpty(dealerQueryData.Province))
				{
					getDealersUrl.SetQueryParam("province", dealerQueryData.Province, NullValueHandling.Remove);

					// zip_code is always with the province
					if (!string.IsNullOrEmpty(dealerQueryData.ZipCode))
					{
						getDealersUrl.SetQueryParam("zip_code", dealerQueryData.ZipCode ?? "", NullValueHandling.Remove);
					}
				}

				// A fresh token is generated for each call, because the token depends on the
				// current ten-second window.
				string authToken = DealerServiceTokenGenerator.Generate(AuthTokenForGetRequest);
				SpeechProfileDealer[] dealers =
					await WebApiHelper.I.CreateRequest(getDealersUrl, 20, this.IsProxyServerUsed)
					.WithOAuthBearerToken(authToken).GetAsync().ReceiveJson<SpeechProfileDealer[]>();

				foreach (var dealer in dealers)
				{
					Guid dealerGuid = Guid.Empty;
					// A missing or unparsable uuid leaves Guid.Empty, the same value the unknown
					// dealer item uses.
					Guid.TryParse(dealer.uuid, out dealerGuid);
					dealerItems.Add(new SpExec.Property.Interface.SelectableEnumValuePair(dealer.company, dealerGuid));
				}
			}
			catch (Exception ex)
			{
				Trace.LogError(ex);
			}

			return dealerItems.ToArray();
		}
	}
}
