// Replacement for the I2 localization library (not here): the current language, and a component
// that applies one language.
using UnityEngine;

namespace I2.Loc
{
    public static class LocalizationManager
    {
        public static string CurrentLanguage { get; set; } = "English";
    }

    public class SetLanguage : MonoBehaviour
    {
        public string language;

        public void ApplyLanguage()
        {
            LocalizationManager.CurrentLanguage = language;
        }
    }
}
