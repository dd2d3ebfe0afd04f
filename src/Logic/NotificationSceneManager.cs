/*
 * Implements the scene notification service. Print only forwards the notification to OnPrinted
 * listeners. Say looks up the type's switch in the voice config, sets it on the player's
 * GameObject and posts the shared Wwise event there. Both steps are skipped when the type has no
 * entry or the block check fails.
 */
using ElleLia.Core.Architecture.Data;
using ElleLia.Core.Architecture.Logic;
using ElleLia.Helpers;
using ElleLia.VF.Notification.Data;

namespace ElleLia.VF.Notification.Logic
{
    internal class NotificationSceneManager : LogicManager<ISceneContainer>, INotificationSceneManager
    {
        private VoiceNotificationsConfigSO _voiceConfig;
        
        public NotificationSceneManager(VoiceNotificationsConfigSO p_voiceConfig, ISceneContainer p_container) : base(p_container)
        {
            _voiceConfig = p_voiceConfig;
        }

        public event BoolDelegate BlockVoiceNotification;
        public event System.Action<INotification> OnPrinted;
        
        public void Print(INotification p_notification)
        {
            OnPrinted?.Invoke(p_notification);
        }

        public void Say(VoiceNotificationType p_type)
        {
            var voiceData = _voiceConfig.GetVoiceData(p_type);
            // The voice is skipped whenever InvokeAllMembers returns false.
            var block = !BlockVoiceNotification.InvokeAllMembers();
            if (voiceData is null || block)
            {
                return;
            }

            // The switch is set before the event is posted so that the event plays this type's
            // variant. Both calls target the player GameObject.
            voiceData.Switch.SetValue(Container.Project.Player.GameObject);
            _voiceConfig.VoiceNotificationEvent?.Post(Container.Project.Player.GameObject);
        }
    }
}
