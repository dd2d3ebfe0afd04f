/*
 * Sets up the notification panel. NotificationSceneData holds the tunables: destroy time, maximum
 * count and warning icon. A scheme asset creates the panel controller with that data. The
 * controller's constructor resolves the notification and localization managers from the container
 * and takes the RuntimeElementsList from its view. The controller also keeps a queue of pending
 * notifications and lists of chunks and chunk RectTransforms.
 */
using System;
using System.Collections.Generic;
using ElleLia.Core.Architecture.Data;
using ElleLia.Core.Localization.Logic;
using ElleLia.Core.UI.Logic;
using ElleLia.VF.Notification.Logic;
using DG.Tweening;
using UnityEngine;

namespace ElleLia.VF.Notification.Presentation
{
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
        /// Each controller receives its own copy of the serialized data, because
        /// NotificationSceneData is a struct passed by value.
        /// </summary>
        public override PanelController CreatePanelController(ref PanelControllerBaseData p_baseData)
        {
            return new NotificationUIController(ref p_baseData, _data);
        }
    }

    public partial class NotificationUIController
    {
        private readonly NotificationSceneData _data;
        private readonly INotificationSceneManager _notificationManager;
        private readonly ILocalizationProjectManager _localizationManager;
        private readonly RuntimeElementsList _list;
        private readonly Queue<INotification> _queue = new Queue<INotification>();
        private readonly List<Chunk> _chunks = new List<Chunk>();
        private readonly List<RectTransform> _chunkCreationData = new List<RectTransform>();
        private bool _chunkCreationFlag;

        public NotificationUIController(ref PanelControllerBaseData p_baseData, NotificationSceneData p_data) : base(ref p_baseData)
        {
            _data = p_data;
            _notificationManager = p_baseData.Container.Resolve<INotificationSceneManager>();
            _localizationManager = p_baseData.Container.Resolve<ILocalizationProjectManager>();
            // Unity's GetComponent gives null when the view has no RuntimeElementsList, so the
            // panel view is expected to carry one.
            _list = p_baseData.View.GetComponent<RuntimeElementsList>();
        }
    }
}
