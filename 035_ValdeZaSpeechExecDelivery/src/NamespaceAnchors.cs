// The namespaces below are named by using directives of this part's files, and nothing in them is called;
// each anchor makes its namespace exist so that those directives compile.
namespace TranscriptionTrace { internal static class NamespaceAnchor { } }
namespace ValdeZa.SpeechExec.Core.Win32 { internal static class NamespaceAnchor { } }
namespace ValdeZa.SpeechExec.Shared.UI.Helpers.Icon { internal static class NamespaceAnchor { } }
namespace ValdeZa.SpeechExec.Delivery.PlugIns.SMTP { internal static class NamespaceAnchor { } }
namespace ValdeZa.SpeechExec.Delivery.PlugIns.MAPI { internal static class NamespaceAnchor { } }
namespace ValdeZa.SpeechExec.Shared.Logging { internal static class NamespaceAnchor { } }
namespace ValdeZa.SpeechExec.Delivery.Commands { internal static class NamespaceAnchor { } }
namespace ValdeZa.SpeechExec.Common.Configuration { internal static class NamespaceAnchor { } }
namespace ValdeZa.SpeechExec.Common.DataObjects { internal static class NamespaceAnchor { } }
namespace ValdeZa.SpeechExec.Common.Definitions { internal static class NamespaceAnchor { } }
namespace ValdeZa.SpeechExec.Shared.ExternalResources { internal static class NamespaceAnchor { } }
namespace ValdeZa.SpeechExec.Delivery.EmailExternalResources { internal static class NamespaceAnchor { } }
namespace ValdeZa.SpeechExec.Delivery.PlugInUIs { internal static class NamespaceAnchor { } }
namespace ValdeZa.SpeechExec.UICommon.COMControlWrappers { internal static class NamespaceAnchor { } }
