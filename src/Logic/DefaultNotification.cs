/*
 * Plain-text notification whose text, optional subtext and optional icon are fixed at
 * construction. Localization is always off. By default it neither prevents stacking nor merges
 * with another notification; subclasses override PreventStack and MergeWithOther to change that.
 */
using System;
using ElleLia.VF.Notification.Data;
using UnityEngine;

namespace ElleLia.VF.Notification.Logic
{
    public class DefaultNotification : INotification
    {
        public event Action OnUpdate;
        
        public DefaultNotification(string p_text)
        {
            Text = p_text;
        }
        
        public DefaultNotification(string p_text, string p_subText)
        {
            Text = p_text;
            SubText = p_subText;
        }

        public DefaultNotification(string p_text, Sprite p_icon)
        {
            Text = p_text;
            Icon = p_icon;
        }

        public DefaultNotification(string p_text, string p_subText, Sprite p_icon)
        {
            Text = p_text;
            SubText = p_subText;
            Icon = p_icon;
        }
        
        /// <summary>
        /// The keys and table are empty because the text is given directly, and NotificationItem
        /// shows Text and SubText as they are when UseLocalization is false.
        /// </summary>
        public bool UseLocalization => false;
        public string TextLocalizationKey => string.Empty;
        public string SubTextLocalizationKey => string.Empty;
        public string LocalizationTable => string.Empty;
        public string Text { get; }
        public string SubText { get; }
        public Sprite Icon { get; }
        public virtual bool PreventStack => false;

        public virtual bool MergeWithOther(INotification p_notification)
        {
            return false;
        }
    }
}
