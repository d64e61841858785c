/*
 * Exception type for failures while loading or processing the service settings; each constructor
 * passes its message, or a fixed default message, to the base WorkflowServerException and traces
 * the call at debug level.
 */
using System;


namespace ValdeZa.SpeechExec.Enterprise.WorkflowServer.Exceptions {
    internal sealed class SettingsException : WorkflowServerException {
        internal SettingsException() : base("Some error occured during loading/processing the settings of the Workflow service.") {
            Trace.LogEnter("SettingsException", "SettingsException");
        }
        internal SettingsException(string message) : base(message) {
            Trace.LogEnter("SettingsException", "SettingsException", "{0}", message);
        }
        internal SettingsException(string message, Exception inner) : base(message, inner) {
            Trace.LogEnter("SettingsException", "SettingsException", "{0}", message);
        }
    }


}
