/*
 * Warning notification built either from literal text or from a localization key and table, and
 * the constructor used fixes UseLocalization. It never carries a subtext or its own icon, and it
 * always sets PreventStack.
 */
using System;
using UnityEngine;

namespace ElleLia.VF.Notification.Logic
{
    public class WarningNotification : INotification
    {
        public string SubText => string.Empty;
        public string SubTextLocalizationKey => string.Empty;
        public Sprite Icon => null;
        
        public event Action OnUpdate;
        
        public WarningNotification(string p_text)
        {
            Text = p_text;
            UseLocalization = false;
        }

        public WarningNotification(string p_localizeKey, string p_localizeTable)
        {
            TextLocalizationKey = p_localizeKey;
            LocalizationTable = p_localizeTable;
            UseLocalization = true;
        }
        
        public bool UseLocalization { get; }
        public string Text { get; }
        public string TextLocalizationKey { get; }
        public string LocalizationTable { get; }
        public bool PreventStack => true;
        public bool MergeWithOther(INotification p_notification)
        {
            if (!(p_notification is WarningNotification notification))
            {
                return false;
            }

            // Which field is compared depends on the incoming notification's UseLocalization: keys
            // when it is localized, literal text otherwise. Tables are never compared, so warnings
            // built with key "a" in tables "X" and "Y" merge.
            if (p_notification.UseLocalization)
            {
                return TextLocalizationKey == p_notification.TextLocalizationKey;
            }

            return Text == p_notification.Text;
        }
    }
}
