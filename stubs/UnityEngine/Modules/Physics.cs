// Stand-in for UnityEngine.Collider (Unity engine, not rebuilt): no physics; the game only receives colliders in trigger messages.
namespace UnityEngine
{
    public class Collider : Component
    {
    }
}
