// Replacement for Anti-Cheat Toolkit's CodeStage.AntiCheat.Storage namespace (plug-in): GameSetting names it in a `using` but uses nothing from it.
namespace CodeStage.AntiCheat.Storage
{
    internal static class Anchor
    {
    }
}
