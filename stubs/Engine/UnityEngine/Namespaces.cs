// Stand-in for part of the Unity engine: sub-namespaces that the code only names in using directives.
namespace UnityEngine.UI
{
    internal static class NamespaceMarker { }
}

namespace UnityEngine.EventSystems
{
    internal static class NamespaceMarker { }
}

namespace UnityEngine.Assertions
{
    internal static class NamespaceMarker { }
}
