// The namespaces below are named by using directives of other parts, and nothing in them is called;
// each anchor makes its namespace exist so that those directives compile.
namespace SpExec.Core.UI.Wpf.Mvvm.Foundation.Interfaces { internal static class NamespaceAnchor { } }
namespace SpExec.Core.UI.Wpf.Mvvm.Foundation.Defaults { internal static class NamespaceAnchor { } }
namespace SpExec.Core.UI.Wpf.Mvvm.Services.Dialogs { internal static class NamespaceAnchor { } }
namespace SpExec.Core.UI.Wpf.ComponentModel.Foundation { internal static class NamespaceAnchor { } }
namespace SpExec.Core.UI.Wpf.Foundation.Commands { internal static class NamespaceAnchor { } }
namespace SpExec.Core.UI.Wpf.Foundation.Extensions { internal static class NamespaceAnchor { } }
namespace SpExec.Core.UI.Wpf.Controls { internal static class NamespaceAnchor { } }
namespace ValdeZa.SpeechExec.Core.UI.Wpf.Mvvm.Foundation { internal static class NamespaceAnchor { } }
namespace SpeechExec.Core.UI.Wpf { internal static class NamespaceAnchor { } }
namespace SpeechExec.Core.UI.Wpf.Wpf.Helpers { internal static class NamespaceAnchor { } }
namespace SpeechExec.Core.UI.Wpf.Notifications { internal static class NamespaceAnchor { } }
namespace SpeechExec.Core.UI.Wpf.Models { internal static class NamespaceAnchor { } }
namespace SpeechExec.Core.UI.Wpf.Forms { internal static class NamespaceAnchor { } }
namespace SpeechExec.Core.UI.Wpf.Enums { internal static class NamespaceAnchor { } }
namespace SpeechExec.Core.UI.Wpf.Dialogs { internal static class NamespaceAnchor { } }
namespace SpeechExec.Core.UI.Wpf.Controls.Views { internal static class NamespaceAnchor { } }
namespace SpeechExec.Core.UI.Interfaces { internal static class NamespaceAnchor { } }

namespace SpeechExec.Core.UI.Wpf.Controls.Common
{
    /// <summary>A control whose look follows the program's appearance settings (named by an alias of the settings panel).</summary>
    public interface ISpExecControlAppearance { }
}
