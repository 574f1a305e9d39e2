// Replacement for the ArabicSupport plug-in namespace: GameSetting names it in a `using` but uses nothing from it.
namespace ArabicSupport
{
    internal static class Anchor
    {
    }
}
