// Stand-in for UnityEngine.EventSystems (Unity engine, not rebuilt): the game only names the namespace (floorcreat's using); input comes from the host.
namespace UnityEngine.EventSystems
{
    internal static class Anchor { }
}
