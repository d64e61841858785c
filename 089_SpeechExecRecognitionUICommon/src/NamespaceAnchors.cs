// The editor view models name this namespace in a using directive and call nothing in it; the anchor makes it exist.
namespace SpeechExec.Recognition.UI.Common.Resources { internal static class NamespaceAnchor { } }
