/*
 * Zenject installer asset that binds INotificationSceneManager to one shared
 * NotificationSceneManager and passes in the voice config assigned in the inspector.
 */
using ElleLia.VF.Notification.Data;
using UnityEngine;
using Zenject;

namespace ElleLia.VF.Notification.Logic
{
    [CreateAssetMenu(menuName = "Installers/Notification/Notification Scene Installer", fileName = "Notification_Scene_Installer")]
    public class NotificationSceneInstaller : ScriptableObjectInstaller
    {
        [SerializeField] private VoiceNotificationsConfigSO voiceData;
        
        public override void InstallBindings()
        {
            // NonLazy builds the manager when the container is built. The ISceneContainer
            // constructor argument is filled from the container.
            Container.Bind<INotificationSceneManager>().To<NotificationSceneManager>().AsSingle().WithArguments(voiceData).NonLazy();
        }
    }
}
