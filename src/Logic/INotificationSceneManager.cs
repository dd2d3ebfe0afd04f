/*
 * Scene-level notification service. Print hands a notification to OnPrinted subscribers, and Say
 * plays a voice line for a type unless the BlockVoiceNotification check stops it.
 */
using ElleLia.Core.Architecture.Data;
using ElleLia.Core.Architecture.Logic;
using ElleLia.Helpers;
using ElleLia.VF.Notification.Data;

namespace ElleLia.VF.Notification.Logic
{
    public interface INotificationSceneManager : ILogicManager<ISceneContainer>
    {
        public event BoolDelegate BlockVoiceNotification;
        public event System.Action<INotification> OnPrinted;

        public void Print(INotification p_notification);
        public void Say(VoiceNotificationType p_type);
    }
}
