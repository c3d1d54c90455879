// Stand-in for Unity's UI namespace (UnityEngine.UI). The scripts name it but use none of it;
// this one internal type only makes the namespace exist for them.
namespace UnityEngine.UI
{
    internal static class NamespaceMarker { }
}
