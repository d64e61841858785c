// The namespaces below are named by using directives of this part's files (settings dialog pieces of other versions),
// and nothing in them is called; each anchor makes its namespace exist so that those directives compile.
namespace ValdeZa.SpeechExec.Common.UI_Style { internal static class NamespaceAnchor { } }
namespace ValdeZa.SpeechExec.Common.XPlatform { internal static class NamespaceAnchor { } }
namespace ValdeZa.SpeechExec.Common.DPM { internal static class NamespaceAnchor { } }
namespace ValdeZa.SpeechExec.AudioCommon { internal static class NamespaceAnchor { } }
namespace ValdeZa.SpeechExec.UICommon.UndoRedoManager { internal static class NamespaceAnchor { } }
namespace ValdeZa.SpeechExec.UICommon.Keywords { internal static class NamespaceAnchor { } }
namespace ValdeZa.SpeechExec.DPM.Utils { internal static class NamespaceAnchor { } }
namespace ValdeZa.SpeechExec.DPM.ViewModel { internal static class NamespaceAnchor { } }
namespace ValdeZa.SpeechExec.DPM.Dictaphone { internal static class NamespaceAnchor { } }
namespace ValdeZa.SpeechExec.DPM.DomainModel { internal static class NamespaceAnchor { } }
namespace ValdeZa.SpeechExec.DPM.Services { internal static class NamespaceAnchor { } }
namespace ValdeZa.SpeechExec.DPM.Configuration { internal static class NamespaceAnchor { } }
namespace DSSProActivation { internal static class NamespaceAnchor { } }
