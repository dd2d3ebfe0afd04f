/*
 * Stores the voice notification setup as a Unity asset: one shared Wwise event, plus entries that
 * pair a notification type with a Wwise switch. A caller looks up a type's switch, sets it, and
 * then posts the shared event.
 */
using System.Linq;
using AK.Wwise;
using UnityEngine;

namespace ElleLia.VF.Notification.Data
{
    public enum VoiceNotificationType
    {
        Hungry,
        Thirsty,
        Poisoned,
        Toxicated,
        Tired,
        Bleeding,
        TraderEntered,
        SettlersNeedMe
    }

    [CreateAssetMenu(menuName = "Configs/Notifications/Voice Config", fileName = "Voice_Notifications_Config")]
    public class VoiceNotificationsConfigSO : ScriptableObject
    {
        [SerializeField] private AK.Wwise.Event _voiceNotificationEvent;
        [SerializeField] private VoiceData[] _datas;

        public AK.Wwise.Event VoiceNotificationEvent => _voiceNotificationEvent;

        public VoiceData GetVoiceData(VoiceNotificationType type)
        {
            // Returns the first entry whose Type matches, or null when none does. Later duplicates
            // of the same type are never reached.
            return _datas.FirstOrDefault(x => x.Type == type);
        }
    }

    [System.Serializable]
    public class VoiceData
    {
        public VoiceNotificationType Type;
        public Switch Switch;
    }
}
