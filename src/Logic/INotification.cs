/*
 * Contract for anything the notification UI can show: literal Text and SubText, or localization
 * keys and a table, chosen by UseLocalization. It also carries an optional icon and rules for
 * whether a new notification may be combined with an existing one.
 */
using System;
using UnityEngine;
using UnityEngine.Localization;

namespace ElleLia.VF.Notification.Logic
{
    public interface INotification
    {
        public string Text { get; }
        public string SubText { get; }
        public bool UseLocalization { get; }
        public string TextLocalizationKey { get; }
        public string SubTextLocalizationKey { get; }
        public string LocalizationTable { get; }
        public Sprite Icon { get; }
        public bool PreventStack { get; }
        public event Action OnUpdate;
        public bool MergeWithOther(INotification p_notification);
    }
}
