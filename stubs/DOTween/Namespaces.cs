// Replacement for DOTween (plug-in): namespaces the game imports without using anything from them.
namespace DG
{
    internal static class Anchor { }
}

namespace DG.Tweening.Plugins
{
    internal static class Anchor { }
}

namespace DG.Tweening.Plugins.Core.PathCore
{
    internal static class Anchor { }
}
