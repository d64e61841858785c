/*
 * Sends commands to the server as HTTP POST requests and turns the responses into typed results or
 * exceptions. Every call goes through PostRequestWithParameter, which builds a fresh HttpClient
 * from ServerAddress and picks the body format from the parameter's type. CallAsync then reads
 * X-PRDM headers on the response to choose a decoder, and hands any failure status to
 * ProcessErrorResponse. The Call methods block on the async ones. ServerAddress must be set before
 * the first call.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Net.Http.Formatting;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters;
using System.Runtime.Serialization.Formatters.Soap;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using Newtonsoft.Json;

using GALNENIA.Common.Logger;
using Trace = GALNENIA.Common.Logger.Trace;

namespace GALNENIA.RemoteDeviceManagement.Common
{
  public static class WebServiceClient
  {
    /// <summary>
    /// Holds the base address with a trailing slash; stays null until ServerAddress is first set.
    /// </summary>
    private static string _storageof_ServerAddress;

    /// <summary>
    /// TResult needs a parameterless constructor because the DataSet, DataTable and FileResult
    /// branches create an empty instance and fill it. Decoding is chosen in a fixed order:
    /// X-PRDM-JSON, X-PRDM-DataSet, X-PRDM-DataTable, then a FileResult request with an
    /// octet-stream body, and finally the default formatters.
    /// </summary>
    public static async Task<TResult> CallAsync<TParam, TResult>(String command, TParam parameter, Boolean continueOnCapturedContext = true, TimeSpan? timeout = null) where TResult : new()
    {
      Trace.LogEnter(typeof(WebServiceClient).Name, "CallAsync", null, typeof(TParam), typeof(TResult), command, continueOnCapturedContext);
      // send request to server and get response
      HttpResponseMessage response = await PostRequestWithParameter(command, parameter, continueOnCapturedContext, timeout).ConfigureAwait(continueOnCapturedContext);
      // handle error responses
      if (!response.IsSuccessStatusCode)
      {
        // ProcessErrorResponse returns the exception rather than throwing it, so this line is what
        // raises it; no result is read from a failed response.
        throw await ProcessErrorResponse(response, continueOnCapturedContext).ConfigureAwait(continueOnCapturedContext);
      }

      if (HasHeaderValue(response.Headers, "X-PRDM-JSON", "Yes"))
      {
        // create a stream reader to read the object
        using (Stream contentStream = await response.Content.ReadAsStreamAsync().ConfigureAwait(continueOnCapturedContext))
        {
          using (StreamReader sr = new StreamReader(contentStream, Encoding.UTF8))
          {
            using (JsonTextReader reader = new JsonTextReader(sr))
            {
              JsonSerializer jsonSerializer = new JsonSerializer();
              TResult result = jsonSerializer.Deserialize<TResult>(reader);
              return result;
            }
          }
        }
      }
      else if (HasHeaderValue(response.Headers, "X-PRDM-DataSet", "Yes"))
      {
        // A missing header yields null, which never equals a type name, so it ends in the mismatch
        // exception. The match is on the exact full name, so a subclass of the expected type also
        // fails.
        string typename = GetSingleHeaderValue(response.Headers, "X-PRDM-DataSet-Type");
        if (typeof(TResult).FullName != typename)
        {
          throw new InvalidOperationException("INTERNAL ERROR: DataSet type mismatch: expected='" + typename + "' actual='" + typeof(TResult).FullName + "'");
        }

        using (Stream contentStream = await response.Content.ReadAsStreamAsync().ConfigureAwait(continueOnCapturedContext))
        {
          // Read as a DiffGram, the same mode the request side writes, so row states and original
          // values come through.
          TResult ds = new TResult();
          (ds as DataSet).ReadXml(contentStream, XmlReadMode.DiffGram);
          return ds;
        }
      }
      else if (HasHeaderValue(response.Headers, "X-PRDM-DataTable", "Yes"))
      {
        string typename = GetSingleHeaderValue(response.Headers, "X-PRDM-DataTable-Type");
        if (typeof(TResult).FullName != typename)
        {
          throw new InvalidOperationException("INTERNAL ERROR: DataTable type mismatch: expected='" + typename + "' actual='" + typeof(TResult).FullName + "'");
        }

        using (Stream contentStream = await response.Content.ReadAsStreamAsync().ConfigureAwait(continueOnCapturedContext))
        {
          TResult dt = new TResult();
          (dt as DataTable).ReadXml(contentStream);
          return dt;
        }
      }
      else if (typeof(TResult) == typeof(FileResult) && response.Content.Headers.ContentType.MediaType == "application/octet-stream")
      {
        // Not disposed here: the stream goes into the FileResult and stays open for the caller to
        // read and close.
        Stream contentStream = await response.Content.ReadAsStreamAsync().ConfigureAwait(continueOnCapturedContext);
        // A response without Content-Length gives a Size of 0.
        long contentLength = response.Content.Headers.ContentLength.GetValueOrDefault();
        TResult result = new TResult();
        FileResult fileResult = result as FileResult;
        fileResult.Set(contentStream, contentLength);
        return result;
      }
      else
      {
        // Any other response is read by the default media-type formatters according to its content
        // type.
        TResult result = await response.Content.ReadAsAsync<TResult>().ConfigureAwait(continueOnCapturedContext);
        return result;
      }
    }

    /// <summary>
    /// Without a parameter, an empty string is posted as the JSON body and the default timeout
    /// applies.
    /// </summary>
    public static Task<TResult> CallAsync<TResult>(String command, Boolean continueOnCapturedContext = true) where TResult : new()
    {
      return CallAsync<String, TResult>(command, String.Empty, continueOnCapturedContext);
    }

    /// <summary>
    /// For commands with no result: a success response body is never read.
    /// </summary>
    public static async Task CallAsync<TParam>(String command, TParam parameter, Boolean continueOnCapturedContext = true, TimeSpan? timeout = null)
    {
      Trace.LogEnter(typeof(WebServiceClient).Name, "CallAsync", null, command, continueOnCapturedContext);
      // send request to server and get response
      HttpResponseMessage response = await PostRequestWithParameter(command, parameter, continueOnCapturedContext, timeout).ConfigureAwait(continueOnCapturedContext);
      // handle error responses
      if (!response.IsSuccessStatusCode)
      {
        throw await ProcessErrorResponse(response, continueOnCapturedContext).ConfigureAwait(continueOnCapturedContext);
      }
    }

    public static Task CallAsync(String command, Boolean continueOnCapturedContext = true)
    {
      return CallAsync<String>(command, String.Empty, continueOnCapturedContext);
    }

    /// <summary>
    /// Blocks until the call completes. Passing false keeps the continuations off the caller's
    /// synchronization context, so waiting on Result from a UI thread does not deadlock. Failures
    /// arrive wrapped in an AggregateException.
    /// </summary>
    public static TResult Call<TParam, TResult>(String command, TParam parameter) where TResult : new()
    {
      Trace.LogEnter(typeof(WebServiceClient).Name, "Call", null, typeof(TParam), typeof(TResult), command);

      Task<TResult> task = CallAsync<TParam, TResult>(command, parameter, false);
      return task.Result;
    }

    public static TResult Call<TResult>(String command) where TResult : new()
    {
      Trace.LogEnter(typeof(WebServiceClient).Name, "Call", null, typeof(TResult), command);

      Task<TResult> task = CallAsync<TResult>(command, false);
      return task.Result;
    }

    /// <summary>
    /// Blocks like Call&lt;TParam, TResult&gt;, with the same context and exception behaviour, but
    /// has no result.
    /// </summary>
    public static void Call<TParam>(String command, TParam parameter)
    {
      Task task = CallAsync<TParam>(command, parameter, false);
      task.Wait();
    }

    public static void Call(String command)
    {
      Task task = CallAsync(command, false);
      task.Wait();
    }

    /// <summary>
    /// Always stored with a trailing slash so relative commands resolve beneath it. For example, a
    /// value ending in 'app' is stored ending in 'app/', so command 'x' resolves to 'app/x' instead
    /// of replacing the 'app' segment.
    /// </summary>
    public static String ServerAddress
    {
      get
      {
        return _storageof_ServerAddress;
      }
      set
      {
        Trace.LogEnter(typeof(WebServiceClient).Name, "ServerAddress", "ServerAddress: " + value);
        // A null value throws NullReferenceException here.
        if (!value.EndsWith("/"))
        {
          _storageof_ServerAddress = value + "/";
        }
        else
        {
          _storageof_ServerAddress = value;
        }
      }
    }

    /// <summary>
    /// Builds a new client on every get; the caller owns it and must dispose it, as
    /// PostRequestWithParameter does. Requests carry the current Windows user's default
    /// credentials, follow redirects and accept any media type.
    /// </summary>
    public static HttpClient HttpClient
    {
      get
      {
        var handler = new HttpClientHandler
        {
          AllowAutoRedirect = true,
          UseDefaultCredentials = true,
          PreAuthenticate = true
        };

        HttpClient httpClient = new HttpClient(handler);

        // ServerAddress must be set first; new Uri(null) throws.
        httpClient.BaseAddress = new System.Uri(ServerAddress);
        httpClient.DefaultRequestHeaders.Accept.Clear();
        httpClient.DefaultRequestHeaders.Accept.Add(new MediaTypeWithQualityHeaderValue("*/*"));
        // Every request sends the client version in this header.
        httpClient.DefaultRequestHeaders.Add("X-PRDM-ClientVersion", Globals.ClientVersion.ToString(4));

        return httpClient;
      }
    }

    /// <summary>
    /// Chooses the body by the parameter's runtime type, checking DataSet, DataTable and Binary in
    /// that order and falling back to JSON. Each branch buffers the content before sending and
    /// returns the raw response, whatever its status, for CallAsync to judge.
    /// </summary>
    private async static Task<HttpResponseMessage> PostRequestWithParameter<TParam>(String command, TParam parameter, Boolean continueOnCapturedContext, TimeSpan? timeout = null)
    {
      using (HttpClient client = HttpClient)
      {
        if (timeout.HasValue)
        {
          // Set before the request is sent, since HttpClient rejects timeout changes after its
          // first request; without a value the client default applies.
          client.Timeout = timeout.Value;
        }
        using (HttpRequestMessage requestMessage = new HttpRequestMessage(HttpMethod.Post, command))
        {
          requestMessage.Version = HttpVersion.Version10; // force HTTP/1.0 for compatibility reasons
          DataSet dataSetParameter = parameter as DataSet;
          DataTable dataTableParameter = parameter as DataTable;
          Binary binary = parameter as Binary;

          if (null != dataSetParameter)
          {
            // The same marker and type headers that CallAsync checks on responses, here describing
            // the request body.
            requestMessage.Headers.Add("X-PRDM-DataSet", "Yes");
            requestMessage.Headers.Add("X-PRDM-DataSet-Type", dataSetParameter.GetType().FullName);

            requestMessage.Content = new PushStreamContent((stream, content, context) =>
            {
              try
              {
                dataSetParameter.WriteXml(stream, XmlWriteMode.DiffGram);
              }
              finally
              {
                // Closing the stream is what ends a PushStreamContent body; without it
                // LoadIntoBufferAsync would not finish.
                stream.Close();
              }
            }, "application/xml");

            await requestMessage.Content.LoadIntoBufferAsync().ConfigureAwait(continueOnCapturedContext); // HTTP/1.0 sends no chunks: the body goes buffered, with its length
            return await client.SendAsync(requestMessage).ConfigureAwait(continueOnCapturedContext);
          }
          else if (null != dataTableParameter)
          {
            requestMessage.Headers.Add("X-PRDM-DataTable", "Yes");
            requestMessage.Headers.Add("X-PRDM-DataTable-Type", dataTableParameter.GetType().FullName);

            requestMessage.Content = new PushStreamContent((stream, content, context) =>
            {
              try
              {
                dataTableParameter.WriteXml(stream, XmlWriteMode.DiffGram);
              }
              finally
              {
                stream.Close();
              }
            }, "application/xml");

            await requestMessage.Content.LoadIntoBufferAsync().ConfigureAwait(continueOnCapturedContext); // HTTP/1.0 sends no chunks: the body goes buffered, with its length
            return await client.SendAsync(requestMessage).ConfigureAwait(continueOnCapturedContext);
          }
          else if(null != binary)
          {
            requestMessage.Content = new PushStreamContent((stream, content, context) =>
            {
              try
              {
                // Only the first Length bytes of Buffer are sent, and no X-PRDM header marks this
                // body.
                stream.Write(binary.Buffer, 0, binary.Length);
              }
              finally
              {
                stream.Close();
              }
            }, "application/octet-stream");

            await requestMessage.Content.LoadIntoBufferAsync().ConfigureAwait(continueOnCapturedContext); // HTTP/1.0 sends no chunks: the body goes buffered, with its length
            return await client.SendAsync(requestMessage).ConfigureAwait(continueOnCapturedContext);
          }
          else
          {
            // Serialized by runtime type, so members of a derived type are included; a null
            // parameter fails at GetType.
            requestMessage.Content = new ObjectContent(parameter.GetType(), parameter, new JsonMediaTypeFormatter());
            await requestMessage.Content.LoadIntoBufferAsync().ConfigureAwait(continueOnCapturedContext); // HTTP/1.0 sends no chunks: the body goes buffered, with its length
            return await client.SendAsync(requestMessage).ConfigureAwait(continueOnCapturedContext);
          }
        }
      }
    }

    /// <summary>
    /// Compares case-insensitively; a missing header gives false.
    /// </summary>
    private static bool HasHeaderValue(HttpHeaders headers, string key, string value)
    {
      IEnumerable<String> values;
      if(headers.TryGetValues(key, out values))
      {
        return values.Any(val => String.Compare(val, "Yes", true) == 0);
      }
      return false;
    }

    /// <summary>
    /// An absent header or an empty value list gives defaultValue; more than one value makes
    /// SingleOrDefault throw InvalidOperationException.
    /// </summary>
    private static string GetSingleHeaderValue(this HttpHeaders headers, string key, string defaultValue = null)
    {
      IEnumerable<String> values;
      if(!headers.TryGetValues(key, out values))
      {
        return defaultValue;
      }
      return values.SingleOrDefault() ?? defaultValue;
    }

    /// <summary>
    /// Turns a failed response into the exception CallAsync throws, and never throws itself. Any
    /// failure while reading or decoding, including a type refused by ExceptionBinder, is logged
    /// and replaced by an HttpRequestException saying 'Invalid server response'.
    /// </summary>
    private async static Task<Exception> ProcessErrorResponse(HttpResponseMessage response, Boolean continueOnCapturedContext)
    {
      try
      {
        // read error response (might be in XML or JSON format)
        Stream stream;
        String errorContentDisplayText = null;
        String content = null;
        // get details if HTTP 500 response and .NET exception
        if (response.StatusCode == HttpStatusCode.InternalServerError && HasHeaderValue(response.Headers, "X-PRDM-Exception", "Yes"))
        {
          stream = await response.Content.ReadAsStreamAsync().ConfigureAwait(continueOnCapturedContext);

          // The simple assembly format binds types by assembly name without version, and
          // ExceptionBinder limits which types the payload may create.
          SoapFormatter formatter = new SoapFormatter
          {
            AssemblyFormat = FormatterAssemblyStyle.Simple,
            Binder = new ExceptionBinder()
          };
          Exception exception = formatter.Deserialize(stream) as Exception;
          // The server id is only logged, with a placeholder when the header is absent.
          String serverErrorId = GetSingleHeaderValue(response.Headers, "X-PRDM-Exception-ServerId", "<no server error id>");
          Trace.LogException(exception, "Server error identifier: "  + serverErrorId);
          return exception;
        }
        else
        {
          // Only JSON error content goes into the exception message; other content reaches the log
          // only.
          if (null != response.Content)
          {
            // check for JSON content received
            if (string.Compare(response.Content.Headers.ContentType.MediaType, "application/json", true) == 0)
            {
              // display content for JSON received
              String jsonContent = await response.Content.ReadAsStringAsync().ConfigureAwait(continueOnCapturedContext);
              errorContentDisplayText = content = jsonContent;
            }
            else
            {
              // store content for in case content was not displayed
              content = await response.Content.ReadAsStringAsync().ConfigureAwait(continueOnCapturedContext);
            }
          }
          String serverErrorId = GetSingleHeaderValue(response.Headers, "X-PRDM-Exception-ServerId", "<no server error id>");
          Trace.LogError(String.Format("unexpected result in {0} with server error identifier: {1}: {2} {3} {4}", typeof(WebServiceClient).Name, serverErrorId, response.StatusCode, response.ReasonPhrase, content));
          // Example: a 404 with reason 'Not Found' and a non-JSON body gives 'Call to server
          // failed: 404 Not Found ', because the null display text formats as empty.
          return new HttpRequestException(String.Format("Call to server failed: {0} {1} {2}", (int)response.StatusCode, response.ReasonPhrase, errorContentDisplayText));
        }
      }
      catch (Exception ex)
      {
        Trace.LogException(ex, "in WebServiceClient.ProcessErrorResponse");
        return new HttpRequestException("Invalid server response");
      }
    }

    // nested types

    private sealed class ExceptionBinder : SerializationBinder
    {
      /// <summary>
      /// Allows only exception types, primitives, strings, byte arrays, the internal dictionary
      /// behind Exception.Data, and the types a SqlException needs. Any other type throws
      /// SerializationException, which aborts the deserialization.
      /// </summary>
      public override Type BindToType(string assemblyName, string typeName)
      {
        // The false flag makes an unknown type return null instead of throwing, which then falls
        // through to the refusal below.
        Type type = Type.GetType(typeName + ", " + assemblyName, false);
        if (type != null && (typeof(Exception).IsAssignableFrom(type) || type.IsPrimitive || type == typeof(string) || type == typeof(byte[])
          || (type.FullName != null && type.FullName.StartsWith("System.Collections.ListDictionaryInternal"))
          // what a SqlException carries: Globals.ShowError and the WLAN editor read its number and message
          || type == typeof(Guid) || type == typeof(System.Collections.ArrayList) || type == typeof(object[])
          || type == typeof(System.Data.SqlClient.SqlErrorCollection) || type == typeof(System.Data.SqlClient.SqlError)))
        {
          return type;
        }
        throw new SerializationException("Type not allowed in exception response: " + typeName);
      }
    }

    /// <summary>
    /// Wraps bytes to post as a raw octet-stream body; Length may be smaller than the buffer, so
    /// only part of the buffer can be sent.
    /// </summary>
    public class Binary
    {

      public Binary(byte[] buffer, int length)
      {
        this.Buffer = buffer;
        this.Length = length;
      }

      public byte[] Buffer { get; private set; }
      public Int32 Length { get; private set; }
    }

    public class FileResult
    {
      public Stream Content { get; private set; }
      public long Size { get; private set; }

      /// <summary>
      /// Internal, so only this assembly can fill a result.
      /// </summary>
      internal void Set(Stream content, long size)
      {
        Content = content;
        Size = size;
      }
    }

  }
}
