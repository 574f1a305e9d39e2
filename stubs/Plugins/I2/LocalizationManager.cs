// Replacement for I2 Localization's LocalizationManager (plug-in): the language the game is shown in.
namespace I2.Loc
{
    public static class LocalizationManager
    {
        // The game is shown in its first language, Chinese.
        public static string CurrentLanguage { get; } = "Chinese";
    }
}
