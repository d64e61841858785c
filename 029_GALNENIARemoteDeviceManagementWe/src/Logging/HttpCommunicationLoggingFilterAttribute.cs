/*
 * Logs Web API traffic and provides the logging helpers used across the service. The filter writes
 * one info line per request before the action and one per response after it to the "WebAPI"
 * logger, adding content summaries and headers at debug level. LogHelpers supplies ENTER trace
 * lines, a multi-line exception dump with nested inner exceptions and environment data, and a
 * one-line summary of HTTP content. The filter methods and LogHelpers.Exception catch their own
 * errors, so a logging failure does not change the request's result.
 */
using System;
using System.Linq;
using System.Net.Http;
using System.Security.Principal;
using System.Threading;
using System.Threading.Tasks;
using System.Web.Http.Controllers;
using System.Web.Http.Filters;
using NLog;

namespace GALNENIA.RemoteDeviceManagement.WebService.Logging
{
    public class HttpCommunicationLoggerFilterAttribute : ActionFilterAttribute
    {
        private static ILogger logger = LogManager.GetLogger("WebAPI");

        public override void OnActionExecuting(HttpActionContext context)
        {
            try
            {
                HttpRequestMessage request = context.Request;
                // Identity is null unless the request was authenticated by Windows; the user is
                // then logged as empty quotes.
                WindowsIdentity identity = context.RequestContext?.Principal?.Identity as WindowsIdentity;
                logger.Info($"REQEST:{request.Method} {request.RequestUri} | user='{identity?.Name}'");
            }
            catch (Exception exc)
            {
                logger.Exception(exc, $"in {nameof(OnActionExecuting)}");
            }
        }

        public override async Task OnActionExecutedAsync(HttpActionExecutedContext context, CancellationToken cancellationToken)
        {
            try
            {
                var resquest = context.Request;
                var respone = context.Response;
                // Response is null when no response was produced, for example when the action
                // threw; otherwise this gives status number and reason, e.g. "200 OK".
                string responseInfo = (respone != null) ? $"{(int)respone.StatusCode} {respone.ReasonPhrase}" : "<NO RESPONSE>";
                logger.Info($"RESPONSE FOR:{resquest.Method} {resquest.RequestUri} -> {responseInfo}");
                if (logger.IsDebugEnabled)
                {
                    await logger.HttpContentAndHeaders(@"REQUEST CONTENT", resquest.Content, resquest.Headers);

                    if (respone != null)
                    {
                        // Skipped when there is no response, since there are no content or headers
                        // to read.
                        await logger.HttpContentAndHeaders(@"RESPONSE CONTENT", respone.Content, respone.Headers);
                    }
                }

                if (context.Exception != null)
                {
                    // Only type and message are written here, at error level even when debug
                    // output is off.
                    logger.Error($"RESPONSE EXCEPTION: {context.Exception.GetType().FullName} '{context.Exception.Message}'");
                }
            }
            catch (Exception exc)
            {
                logger.Exception(exc, $"in {nameof(OnActionExecutedAsync)}");
            }
        }
    }

    /// <summary>
    /// Extension helpers on NLog's ILogger shared by the filters, the application class and the
    /// cache.
    /// </summary>
    internal static class LogHelpers
    {
        /// <summary>
        /// Called when a method is executing.
        /// The logger is outputting the method's name and log the parameters when method trace is enabled
        /// </summary>
        /// <param name="logger">The logger.</param>
        /// <param name="methodName">Name of the method beig executed.</param>
        /// <param name="paramsFormat">The formatting string if we want formatted output otherwise <c>null</c>.</param>
        /// <param name="parameters">The parameters.</param>
        internal static void Enter(this ILogger logger, string methodName, string paramsFormat = null, params object[] parameters)
        {
            // The early return keeps the formatting work from running when debug output is off.
            if (!logger.IsDebugEnabled)
            {
                return;
            }

            // Example: logger.Enter("Init") logs "ENTER:Init()".
            if (parameters.Length == 0)
            {
                logger.Debug($"ENTER:{methodName}()");
                return;
            }

            // Example: parameters 1 and "a" give "ENTER:Get(1,a)" with no format, and
            // "ENTER:Get(1-a)" with format "{0}-{1}".
            string paramsListString = String.IsNullOrEmpty(paramsFormat) ? String.Join(",", parameters) : String.Format(paramsFormat, parameters);
            logger.Debug($"ENTER:{methodName}({paramsListString})");
        }

        /// <summary>
        /// Called when a method is executing, for callers that name no method: the name is taken from the caller's
        /// stack frame, the parameters are listed as they are.
        /// </summary>
        internal static void Enter(ILogger logger, params object[] parameters)
        {
            if (logger.IsDebugEnabled)
            {
                // StackFrame(1) is the frame of whoever called this overload; "?" is used when no
                // method can be resolved. This overload is not an extension, so it is called as
                // LogHelpers.Enter(logger, ...).
                Enter(logger, new System.Diagnostics.StackFrame(1).GetMethod()?.Name ?? "?", null, parameters);
            }
        }

        /// <summary>
        /// Logs an exception and additional informations about the enviroment (OS version, client version).
        /// </summary>
        /// <param name="logger">The logger.</param>
        /// <param name="ex">The ex.</param>
        /// <param name="message">The message.</param>
        internal static void Exception(this ILogger logger, Exception ex, string message = null)
        {
            try
            {
                // Returns before building any text when error output is disabled.
                if (!logger.IsErrorEnabled)
                {
                    return;
                }

                var exInfoBuffer = new System.Text.StringBuilder();
                // Output order: exception tree first, then the ENVIRONMENT block with OS, .NET
                // runtime, and this assembly's path, version and bitness.
                FormatException(buffer: exInfoBuffer, ex: ex, indentLevel: 0, customMessage: message);

                exInfoBuffer.AppendLine("ENVIRONMENT:");
                exInfoBuffer.AppendLine($" OS: {System.Environment.OSVersion.VersionString} ({(System.Environment.Is64BitOperatingSystem ? "x64" : "x86")})");
                exInfoBuffer.AppendLine($" NET: {System.Environment.Version}");

                var selfAssembly = System.Reflection.Assembly.GetExecutingAssembly();
                exInfoBuffer.AppendLine($"SDK:'{selfAssembly.Location}' version:{selfAssembly.GetName().Version} ({(System.Environment.Is64BitProcess ? "x64" : "x86")})");

                // we need to remove the ending new line chars because they would not be really displayed in nlog output in VS because its always in a new line because of the "severity:info "header
                string exText = exInfoBuffer.ToString().TrimEnd('\r', '\n');

                logger.Error(exText);
            }
            catch (Exception exInException)
            {
                // A failure while logging goes to the Trace listeners and is not rethrown.
                System.Diagnostics.Trace.WriteLine($"Error occurred in exception logging: {exInException.Message} ({exInException.GetType()})");
            }
        }

        /// <summary>
        /// Formats an Exception into a NLog output. The indentLevel is increased for all inner exceptions.
        /// </summary>
        /// <param name="buffer"></param>
        /// <param name="ex">The ex.</param>
        /// <param name="indentLevel">Level of the indent.</param>
        /// <param name="customMessage">Custom message, if used it is logged as well.</param>
        internal static void FormatException(System.Text.StringBuilder buffer, Exception ex, int indentLevel, string customMessage)
        {
            // Four spaces per nesting level, e.g. level 2 gives 8 spaces.
            string indentText = new string(' ', indentLevel * 4);
            buffer.AppendLine($"{indentText}EXCEPTION:{ex.Message}");
            if (customMessage != null)
            {
                // Only the top-level call can print this line, since the recursive calls pass
                // null.
                buffer.AppendLine($" (CUSTOM MESSAGE:{customMessage})");
            }
            // StackTrace is null for an exception that was created but never thrown.
            if (ex.StackTrace != null)
            {
                buffer.AppendLine($"{indentText}STACK:{ex.GetType()}");
                System.IO.StringReader reader = new System.IO.StringReader(ex.StackTrace);

                while (true)
                {
                    string line = reader.ReadLine();
                    if (line == null)
                        break;

                    buffer.AppendLine($"{indentText}{line}");
                }
            }
            else
            {
                buffer.AppendLine($"{indentText}NO STACK TRACE");
            }

            // For an AggregateException every entry of InnerExceptions is formatted one level
            // deeper; InnerException is not printed separately because it is the first of those
            // entries.
            AggregateException aggEx = ex as AggregateException;
            if (aggEx != null)
            {
                foreach (Exception aggInnerEx in aggEx.InnerExceptions)
                {
                    buffer.AppendLine($"{indentText}AggregateINNEREXCEPTION({indentLevel}):");
                    FormatException(buffer, aggInnerEx, indentLevel + 1, null);
                }
            }
            else if (ex.InnerException != null)
            {
                buffer.AppendLine($"{indentText}INNEREXCEPTION({indentLevel}):");
                FormatException(buffer, ex.InnerException, indentLevel + 1, null);
            }
        }

        /// <summary>
        /// Classifies content from its headers only and never reads the body, so it returns an
        /// already completed task. Checks run in order: null, length 0, no content type,
        /// octet-stream, anything else; an unknown length (null) does not count as empty. Example:
        /// octet-stream with length 1024 gives "&lt;BINARY CONTENT 1024 BYTES&gt;".
        /// </summary>
        internal static Task HttpContentAndHeaders(this ILogger logger, string prefixText, HttpContent content, System.Net.Http.Headers.HttpHeaders headers)
        {
            string temp;
            if (content == null)
            {
                temp = "<NO CONTENT>";
            }
            else if (content.Headers.ContentLength == 0)
            {
                temp = "<EMPTY CONTENT>";
            }
            else if (content.Headers.ContentType == null)
            {
                temp = "<CONTENT TYPE NOT SPECIFIED>";
            }
            else if (String.Compare(content.Headers.ContentType.MediaType, "application/octet-stream") == 0)
            {
                temp = content.Headers.ContentLength.HasValue ? $"<BINARY CONTENT {content.Headers.ContentLength.Value} BYTES>" : "<BINARY CONTENT UNKNOWN LENGTH>";
            }
            else
            {
                temp = "<OTHER>";
            }

            // Each header becomes name=values joined by commas, and the headers are joined by "|",
            // e.g. "Accept=text/xml,application/json|Host=server1".
            var outputs = String.Join("|", headers.Select(h => $"{h.Key}={String.Join(",", h.Value)}"));
            logger.Debug($"{prefixText}:'{temp}' | {outputs}");
            return Task.CompletedTask;
        }
    }
}
