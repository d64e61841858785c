/*
 * Creates accounts for a cloud dictation service from the account wizard. The constructor picks
 * the live or non-live service URL and auth tokens from the broker URL. It then synchronously
 * fetches the country and state lists, falling back to built-in defaults.
 * StartToCreateAccountInTask later runs CreateAccount on a background task and hands the response
 * to a callback on the caller's synchronization context. Both requests share the URL and token
 * fields set in the constructor.
 */
using System;
using System.Net;
using System.Threading.Tasks;
using System.Windows.Input;
using Newtonsoft.Json;
using SpExec.Core.UI;
using SpExec.Core.UI.Wpf.Windows;
using System.IO;
using ValdeZa.SpeechExec.Common.Utility;
using ValdeZa.SpeechExec.UICommon.Windows.CreateAccountWizard.Data;
using ValdeZa.SpeechExec.UICommon.Windows.CreateAccountWizard.ViewModels;
using ValdeZa.SpeechExec.Core.Threading;
using ValdeZa.SpeechExec.Core.Interfaces;

namespace ValdeZa.SpeechExec.UICommon.Windows.CreateAccountWizard
{
	public class CreateAccountAPIHelper
	{
		/// <summary>
		/// Composite format with one placeholder for the host prefix, which the constructor fills
		/// with either the non-live or the live prefix.
		/// </summary>
		private const string CommonServiceUrl = "https://{0}.dictation-cloud.example/appservice/";
		private string _appServiceUrl;
		private string _authTokenForGetRequest;
		private string _authTokenForPostRequest;
		private IWindow _parentForm;
		public SpeechLiveCountryData CountryData { get; private set; }

		public CreateAccountAPIHelper(string brokerUrl, IWindow parentForm)
		{
			Trace.LogEnter("CreateAccountAPIHelper", "CreateAccountWizardHelper");
			_appServiceUrl = string.Format(CommonServiceUrl, "test");
			_authTokenForGetRequest = "TEST_GET_AUTH_TOKEN_PLACEHOLDER";
			_authTokenForPostRequest = "TEST_POST_AUTH_TOKEN_PLACEHOLDER";
			// Only a broker URL that starts with the live host, compared case-insensitively,
			// switches to the live endpoint and tokens; any other value keeps the non-live ones,
			// and a null brokerUrl throws here.
			if (brokerUrl.StartsWith("https://live.cloud-broker.example", StringComparison.InvariantCultureIgnoreCase))
			{
				_appServiceUrl = string.Format(CommonServiceUrl, "www");
				_authTokenForGetRequest = "LIVE_GET_AUTH_TOKEN_PLACEHOLDER";
				_authTokenForPostRequest = "LIVE_POST_AUTH_TOKEN_PLACEHOLDER";
			}

			_parentForm = parentForm;
			// Runs the network query synchronously inside the constructor, with the wait cursor
			// shown. A failed query or a payload without countries is replaced by defaults, so
			// CountryData is never null after construction.
			CountryData = QueryCountryAndState();
			if (CountryData == null || CountryData.countries == null)
			{
				CountryData = new SpeechLiveCountryData();
				CountryData.FillWithDefaults();
			}
		}

		public void StartToCreateAccountInTask(CreateAccountPersonalInfosPageVM personalInfosPageVM, Action<CreateSpeechLiveAccountResponse> afterAccountCreated)
		{
			Trace.LogEnter("CreateAccountAPIHelper", "StartToCreateAccountInTask");
			// Cold task: the continuation is attached before Start, and its scheduler is captured
			// from the calling thread's synchronization context. This method therefore has to be
			// called from a thread that has one, such as the UI thread.
			var createTask = new Task<CreateSpeechLiveAccountResponse>(
				() => {
					var retryLogic = new TaskHelper(null, TimeSpan.FromSeconds(20));
					return retryLogic.DoActionWithRetry<CreateSpeechLiveAccountResponse>(() => {
							return this.CreateAccount(personalInfosPageVM);
							}, 
							"StartToCreateAccountInTask", 
							false, 
							LogWhen.Never, 
							(ex) => { return false; }); 
		        });
			// On a fault every inner exception is logged and marked handled, and the callback
			// receives a freshly constructed response instead of an exception.
			createTask.ContinueWith((t) => 
				{
					var response = new CreateSpeechLiveAccountResponse();
					if (t.IsFaulted)
					{
						t.Exception.Handle(ex =>
						{
							Trace.LogError(ex);
							return true;
						});
					}
					else
					{
						response = t.Result;
					}

					afterAccountCreated(response);
				}, System.Threading.Tasks.TaskScheduler.FromCurrentSynchronizationContext());
			createTask.Start();
		}

		private SpeechLiveCountryData QueryCountryAndState()
		{
			Trace.LogEnter("CreateAccountAPIHelper", "QueryCountryAndState");
			SpeechLiveCountryData result = null;
			try
			{
				Mouse.OverrideCursor = Cursors.Wait;

				WebApiHelper.Get(_appServiceUrl, 
					20, 
					false, 
					(request) => {
						request.Headers.Add("Authorization", "Basic:{" + _authTokenForGetRequest + "}");
					}, 
					(exception) => { 
						Trace.LogError(exception); 
					}, 
					(response) => {

						using (var dataStream = response.GetResponseStream())
						{
							// A non-OK status is turned into an exception before the body is read,
							// so result stays null and the constructor substitutes defaults.
							if (response.StatusCode != HttpStatusCode.OK)
							{
								throw new Exception(string.Format("Querying available countries and states for SpeechLive has failed. Response status code: {0}",
									response.StatusCode));
							}

							using (var reader = new StreamReader(dataStream))
							{
								var responseFromServer = reader.ReadToEnd();
								result = JsonConvert.DeserializeObject<SpeechLiveCountryData>(responseFromServer);
							}
						}
					},
					(ex) => { return false; });
			}
			catch (Exception ex)
			{
				Trace.LogError(ex);
			}
			finally
			{
				// Cleared in finally so a failed query does not leave the wait cursor in place.
				Mouse.OverrideCursor = null;
			}

			return result;
		}

		private CreateSpeechLiveAccountResponse CreateAccount(CreateAccountPersonalInfosPageVM personalInfosPageVM)
		{
			Trace.LogEnter("CreateAccountAPIHelper", "CreateAccount");
			// Starts as an empty response. The error callback may replace it with one that carries
			// only the HTTP status, and the success callback with one holding the status plus the
			// parsed account data.
			var result = new CreateSpeechLiveAccountResponse();
			WebApiHelper.Post(_appServiceUrl, 
				20, 
				false, 
				(request) => {
					request.ContentType = "application/json; charset=UTF-8";
					request.Headers.Add("Authorization", "Basic:{" + _authTokenForPostRequest + "}");

					using (var streamWriter = new StreamWriter(request.GetRequestStream()))
					{
						// Each value passes through JsonConvert.ToString, which yields a quoted
						// and escaped JSON string literal, so quotes or backslashes in user input
						// cannot break the body. The password is sent as the output of the hash
						// helper's CreatePassword rather than as the raw entry.
						var postData =
							"{ \"username\": " + JsonConvert.ToString(personalInfosPageVM.EmailAddress.Value.ToString()) + ", " +
							"\"password\": " + JsonConvert.ToString(new SpeechLivePasswordHashHelper().CreatePassword(personalInfosPageVM.Password.Value.ToString())) + ", " +
							"\"telephone\": " + JsonConvert.ToString(personalInfosPageVM.Telephone.Value.ToString()) + ", " +
							"\"countryId\": " + JsonConvert.ToString(personalInfosPageVM.Country.EnumValue.Value.ToString()) + ", " +
							"\"firstname\": " + JsonConvert.ToString(personalInfosPageVM.FirstName.Value.ToString()) + ", " +
							"\"lastname\": " + JsonConvert.ToString(personalInfosPageVM.LastName.Value.ToString()) + ", " +
							"\"regionId\": " + JsonConvert.ToString(personalInfosPageVM.StateProvince.EnumValue.Value.ToString()) + ", " +
							"\"zip\": " + JsonConvert.ToString(personalInfosPageVM.ZipCode.Value.ToString()) + ", " +
							"\"company\": " + JsonConvert.ToString(personalInfosPageVM.CompanyName.Value.ToString()) + ", " +
							"\"os\": \"SpeechExec direct\" }";
						streamWriter.Write(postData);
						streamWriter.Flush();
						streamWriter.Close();
					}
				},
				(exception) => { 
					Trace.LogError(exception); 
					// Only a WebException that carries an HttpWebResponse, such as a 4xx or 5xx
					// reply, records a status code; timeouts and other failures leave the empty
					// response.
					if (exception is WebException &&
						(exception as WebException).Response != null)
					{
						if ((exception as WebException).Response is HttpWebResponse httpResponse)
						{
							result = new CreateSpeechLiveAccountResponse { StatusCode = httpResponse.StatusCode };
						}
					}
				},
				(response) => { 
					using (var dataStream = response.GetResponseStream())
					{
						if (response.StatusCode != HttpStatusCode.OK)
						{
							throw new Exception(string.Format("Creating SpeechLive account has failed. Response status code: {0}",
								response.StatusCode));
						}

						result = new CreateSpeechLiveAccountResponse { StatusCode = response.StatusCode };
						using (var reader = new StreamReader(dataStream))
						{
							var responseFromServer = reader.ReadToEnd();
							result.AccountData = JsonConvert.DeserializeObject<CreateSpeechLiveAccountData>(responseFromServer);
						}
					}
				},
				(ex) => { return false; });

			return result;
		}
	}
}
