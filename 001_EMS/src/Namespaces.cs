// Namespaces of the wider product that files here import; none of their types is used in this assembly.
namespace EMS.Impl.Validators { }
namespace ValdeZa.SpeechExec.BackEndProxy.Broker { }
namespace ValdeZa.SpeechExec.WebDrive.WebRole.Service { }
namespace ValdeZa.SpeechExec.Common.Helpers { }
namespace ValdeZa.SpeechExec.Core.External.Services { }
namespace ValdeZa.SpeechExec.Core.External.Settings { }
namespace SELive.Manager.Dictation.Helpers { }
