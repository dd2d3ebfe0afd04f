using System;
using ElleLia.Core.Architecture.Data;
using ElleLia.Core.Localization.Logic;
using ElleLia.Core.UI.Logic;
using ElleLia.VF.Notification.Logic;
using DG.Tweening;
using UnityEngine;

namespace ElleLia.VF.Notification.Presentation
{
    /// <summary>
    /// Tuning for the notification panel, set per scheme asset and passed to every item.
    /// </summary>
    [Serializable]
    public struct NotificationSceneData
    {
        public float DestroyNotificationTime;
        public int MaxNotificationsCount;
        public Sprite WarningIcon;
    }
    
    [CreateAssetMenu(menuName = "UI/Gameplay/Notification/Notification Controller Scheme")]
    public class NotificationUIControllerSchemeSO : PanelControllerSchemeSO
    {
        [SerializeField] private NotificationSceneData _data;

        /// <summary>
        /// Hands this scheme's data to each controller it creates.
        /// </summary>
        public override PanelController CreatePanelController(ref PanelControllerBaseData p_baseData)
        {
            return new NotificationUIController(ref p_baseData, _data);
        }
    }
}
