// The namespaces below are named by using directives of other parts, and nothing in them is called;
// each anchor makes its namespace exist so that those directives compile.
namespace SpeechExec.Core.UI.WinForms.Theming { internal static class NamespaceAnchor { } }
namespace SpeechExec.Core.UI.WinForms.Utilities { internal static class NamespaceAnchor { } }
namespace SpeechExec.Core.UI.WinForms.Graphics { internal static class NamespaceAnchor { } }
namespace SpeechExec.Core.UI.WinForms.MenuItemsExtender { internal static class NamespaceAnchor { } }
namespace SpeechExec.Core.UI.WinForms.CustomControls { internal static class NamespaceAnchor { } }
namespace SpeechExec.Core.UI.WinForms.BaseControls { internal static class NamespaceAnchor { } }
namespace SpeechExec.Core.UI.WinForms.Contracts { internal static class NamespaceAnchor { } }
namespace SpeechExec.Core.UI.WinForms.Reload.Events { internal static class NamespaceAnchor { } }
namespace SpExec.Core.UI.WinForms.Windows { internal static class NamespaceAnchor { } }
