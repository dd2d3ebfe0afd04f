using UnityEngine.Localization.Settings;

namespace ElleLia.Core.Localization.Logic
{
    public interface ILocalizationProjectManager
    {
        public string GetLocalizedText(string p_table, string p_key);
    }

    public class LocalizationProjectManager : ILocalizationProjectManager
    {
        public string GetLocalizedText(string p_table, string p_key)
        {
            return LocalizationSettings.StringDatabase.GetLocalizedString(p_table, p_key);
        }
    }
}
