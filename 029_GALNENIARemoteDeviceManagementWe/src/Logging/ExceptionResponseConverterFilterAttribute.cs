/*
 * Turns exceptions that escape a Web API action into HTTP responses. Every exception gets a fresh
 * identifier that is logged with it and returned in a response header, so a client report can be
 * matched to the server log entry. An HttpResponseException keeps its own response, while any
 * other exception becomes a 500 response whose body is the exception serialized as SOAP XML.
 * Errors inside the filter itself are logged and swallowed, leaving whatever response had been set
 * by then.
 */
using System;
using System.Net;
using System.Net.Http;
using System.Runtime.Serialization.Formatters;
using System.Runtime.Serialization.Formatters.Soap;
using System.Threading;
using System.Threading.Tasks;
using System.Web.Http;
using System.Web.Http.Filters;
using NLog;

namespace GALNENIA.RemoteDeviceManagement.WebService.Logging
{
    public class ExceptionResponseConverterFilterAttribute : ExceptionFilterAttribute
    {
        private static ILogger logger = LogManager.GetCurrentClassLogger();

        public override async Task OnExceptionAsync(HttpActionExecutedContext context, CancellationToken cancellationToken)
        {
            try
            {
                // A new GUID per exception, so two failures of the same request type still get
                // different identifiers.
                var newExceptionId = Guid.NewGuid();
                var strId = newExceptionId.ToString();
                logger.Exception(context.Exception, $"Server error identifier: {strId}");

                if (context.Exception is HttpResponseException httpException)
                {
                    // HttpResponseException has to be handled by client software so we are leaving the exception intact
                    context.Response = httpException.Response;

                    // here we are not using the HttpResponseMessageExtensions.CreateResponse<T>(HttpRequestMessage request, HttpStatusCode statusCode, T value)
                    // because the client is requierd to knows the status code
                    context.Response.Headers.Add("X-PRDM-Exception-ServerId", strId);
                }
                else
                {
                    // all other exceptions are converted to HttpResponseMessage (or more exactly to its child the HttpError)
                    // convertion is done by Web API when HttpResponseException thrown. So we have to do the convertion.
                    // Client is informed about the exception by response status code but the execption will be converted to XML
                    context.Response = context.Request.CreateResponse(HttpStatusCode.InternalServerError);
                    context.Response.Headers.Add("X-PRDM-Exception", "Yes");
                    context.Response.Headers.Add("X-PRDM-Exception-ServerId", strId);
                    // PushStreamContent runs this callback later, when the host writes the body,
                    // not inside this method; closing the stream is what ends the response body.
                    context.Response.Content = new PushStreamContent((stream, arg2, arg3) =>
                    {
                        var soapFormatter = new SoapFormatter();
                        // Simple style writes assembly names without version information into the
                        // SOAP output.
                        soapFormatter.AssemblyFormat = FormatterAssemblyStyle.Simple;
                        soapFormatter.Serialize(stream, context.Exception);
                        stream.Close();

                    }, @"application/xml");
                }

                if (logger.IsDebugEnabled)
                {
                    // Only a content summary is logged here; for the 500 branch the media type is
                    // application/xml, so the summary comes out as "<OTHER>".
                    await logger.HttpContentAndHeaders(@"EXCEPTION RESPONSE", context.Response.Content, context.Response.Headers);
                }
            }
            catch (Exception exc)
            {
                logger.Exception(exc, $"in {nameof(OnExceptionAsync)}");
            }
        }
    }
}
