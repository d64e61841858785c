using System.Runtime.CompilerServices;

// The Workflow Manager service publishes the internal WorkflowLicenseManager over remoting.
[assembly: InternalsVisibleTo("ValdeZa.SpeechExec.Enterprise.WorkflowServer")]
[assembly: InternalsVisibleTo("ValdeZa.SpeechExec.Enterprise.Router.Tests")]
