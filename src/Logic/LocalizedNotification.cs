/*
 * Notification whose text is looked up from a localization table at display time instead of being
 * stored, so Text and SubText stay empty and UseLocalization is always true. The constructors take
 * a key, a key with a subtext key, or either with an icon. One more constructor reads the key and
 * table from a LocalizedString. It neither prevents stacking nor merges unless a subclass
 * overrides that.
 */
using System;
using UnityEngine;
using UnityEngine.Localization;
using UnityEngine.Localization.Settings;
using UnityEngine.Localization.Tables;

namespace ElleLia.VF.Notification.Logic
{
    public class LocalizedNotification : INotification
    {
        public event Action OnUpdate;
        
        public LocalizedNotification(string p_localizationKey, string p_table)
        {
            TextLocalizationKey = p_localizationKey;
            LocalizationTable = p_table;
        }
        
        /// <summary>
        /// Both keys are read from the same single table.
        /// </summary>
        public LocalizedNotification(string p_localizationKey, string p_subTextLocalizationKey, string p_table)
        {
            TextLocalizationKey = p_localizationKey;
            SubTextLocalizationKey = p_subTextLocalizationKey;
            LocalizationTable = p_table;
        }

        public LocalizedNotification(string p_localizationKey, string p_table, Sprite p_icon)
        {
            TextLocalizationKey = p_localizationKey;
            LocalizationTable = p_table;
            Icon = p_icon;
        }

        public LocalizedNotification(string p_localizationKey, string p_subTextLocalizationKey, string p_table, Sprite p_icon)
        {
            TextLocalizationKey = p_localizationKey;
            SubTextLocalizationKey = p_subTextLocalizationKey;
            LocalizationTable = p_table;
            Icon = p_icon;
        }

        public LocalizedNotification(LocalizedString p_localizedString, Sprite p_icon)
        {
            // Reads the entry from the string database during construction but keeps only its key
            // and table collection name, so the text is still looked up when shown. This
            // constructor never sets a subtext key.
            var entry = LocalizationSettings.StringDatabase.GetTableEntry(p_localizedString.TableReference, p_localizedString.TableEntryReference);
            TextLocalizationKey = entry.Entry.Key;
            LocalizationTable = entry.Entry.Table.TableCollectionName;
            Icon = p_icon;
        }

        public bool UseLocalization => true;
        public string Text => string.Empty;
        public string SubText => string.Empty;
        public string TextLocalizationKey { get; }
        public string SubTextLocalizationKey { get; }
        public string LocalizationTable { get; }
        public Sprite Icon { get; }
        public virtual bool PreventStack => false;

        public virtual bool MergeWithOther(INotification p_notification)
        {
            return false;
        }
    }
}
