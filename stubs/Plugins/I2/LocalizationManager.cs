// Replacement for I2 Localization's LocalizationManager (plug-in): the language the game is shown in.
namespace I2.Loc
{
    public static class LocalizationManager
    {
        // The host or a test may switch it; the game's first language is Chinese.
        public static string CurrentLanguage { get; set; } = "Chinese";
    }
}
