/*
 * One on-screen notification row. SetNotification stores the scene data and localization manager,
 * moves the OnUpdate subscription from the previous notification to the new one, and draws the row
 * at once. Each later OnUpdate redraws it. Drawing picks the icon, resolves localized text where
 * keys are given, and hides the icon or subtext object when it has nothing to show.
 */
using ElleLia.Core.Localization.Logic;
using ElleLia.VF.Notification.Data;
using ElleLia.VF.Notification.Logic;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

namespace ElleLia.VF.Notification.Presentation
{
    public class NotificationItem : MonoBehaviour
    {
        [SerializeField] private Image _icon;
        [SerializeField] private TextMeshProUGUI _title;
        [SerializeField] private TextMeshProUGUI _subtext;
        [SerializeField] private CanvasGroup _canvasGroup;

        private NotificationSceneData _data;
        private ILocalizationProjectManager _localizationManager;
        private INotification _notification;
        
        internal INotification CurrentNotification => _notification;
        internal CanvasGroup CanvasGroup => _canvasGroup;

        internal void SetNotification(INotification p_notification, NotificationSceneData p_data, ILocalizationProjectManager p_localizationManager)
        {
            _data = p_data;
            _localizationManager = p_localizationManager;
            
            // Unsubscribing from the old notification stops it from redrawing a reused row that
            // now shows something else.
            if (_notification is not null)
            {
                _notification.OnUpdate -= SetupNotification;
            }
            
            _notification = p_notification;
            // Removing the handler before adding it leaves exactly one subscription, even when the
            // same notification is set again.
            _notification.OnUpdate -= SetupNotification;
            _notification.OnUpdate += SetupNotification;
            
            SetupNotification();
        }

        private void SetupNotification()
        {
            var icon = _notification.Icon;
            if (_notification is WarningNotification)
            {
                // Every WarningNotification shows the configured warning icon in place of its own
                // Icon, which is always null.
                icon = _data.WarningIcon;
            }
            _icon.sprite = icon;
            _icon.gameObject.SetActive(icon != null);

            var text = _notification.Text;
            var subText = _notification.SubText;

            if (_notification.UseLocalization)
            {
                // An empty key keeps the literal text. For a localized notification without a
                // subtext key that text is empty, so the subtext object is hidden.
                if (!string.IsNullOrEmpty(_notification.TextLocalizationKey))
                {
                    text = _localizationManager.GetLocalizedText(_notification.LocalizationTable, _notification.TextLocalizationKey);
                }

                if (!string.IsNullOrEmpty(_notification.SubTextLocalizationKey))
                {
                    subText = _localizationManager.GetLocalizedText(_notification.LocalizationTable, _notification.SubTextLocalizationKey);
                }
            }
            
            _title.SetText(text);
            _subtext.SetText(subText);
            _subtext.gameObject.SetActive(!string.IsNullOrEmpty(subText));
        }
    }
}
