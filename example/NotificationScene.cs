using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using AK.Wwise;
using DG.Tweening;
using ElleLia.Core.Architecture.Data;
using ElleLia.Core.Localization.Logic;
using ElleLia.Core.UI.Logic;
using ElleLia.VF.Notification.Data;
using ElleLia.VF.Notification.Logic;
using ElleLia.VF.Notification.Presentation;
using TMPro;
using UnityEngine;
using UnityEngine.Localization.Settings;
using UnityEngine.UI;
using Zenject;

namespace ElleLia.VF.Notification.Example
{
    /// <summary>
    /// The host's part: what Unity, Zenject and the UI framework set up for the notification module.
    /// </summary>
    public class NotificationScene
    {
        public const float FrameTime = 0.1f;

        public readonly DiContainer Container = new DiContainer();
        public readonly GameObject Player = new GameObject("Player");
        public readonly GameObject View = new GameObject("NotificationPanel");
        public readonly AK.Wwise.Event VoiceEvent = new AK.Wwise.Event { Name = "Play_Voice_Notification" };
        public readonly INotificationSceneManager Manager;
        public readonly RuntimeElementsList List;
        public readonly PanelController Panel;

        public NotificationScene()
        {
            LocalizationSettings.StringDatabase = new LocalizedStringDatabase();
            Container.Bind<ISceneContainer>().FromInstance(new SceneContainer(new ProjectContainer(new PlayerData(Player))));
            Container.Bind<ILocalizationProjectManager>().To<LocalizationProjectManager>().AsSingle();

            var voices = new[] { VoiceNotificationType.Hungry, VoiceNotificationType.Thirsty, VoiceNotificationType.Tired }
                .Select(x => new VoiceData { Type = x, Switch = new Switch { Group = "Voice_Notification", State = x.ToString() } });
            var voiceConfig = ScriptableObject.CreateInstance<VoiceNotificationsConfigSO>()
                .Set("_voiceNotificationEvent", VoiceEvent)
                .Set("_datas", voices.ToArray());
            var installer = ScriptableObject.CreateInstance<NotificationSceneInstaller>().Set("voiceData", voiceConfig);
            Container.Inject(installer);
            installer.InstallBindings();
            Manager = Container.Resolve<INotificationSceneManager>();

            var item = new GameObject("NotificationItem", typeof(RectTransform), typeof(CanvasGroup), typeof(NotificationItem));
            item.SetActive(false);
            item.transform.SetParent(View.transform);
            item.GetComponent<NotificationItem>()
                .Set("_icon", AddChild<Image>(item, "Icon"))
                .Set("_title", AddChild<TextMeshProUGUI>(item, "Title"))
                .Set("_subtext", AddChild<TextMeshProUGUI>(item, "SubText"))
                .Set("_canvasGroup", item.GetComponent<CanvasGroup>());
            List = View.AddComponent<RuntimeElementsList>().Set("_template", item.transform).Set("_content", View.transform);

            var data = new NotificationSceneData { DestroyNotificationTime = 2f, MaxNotificationsCount = 3, WarningIcon = new Sprite { name = "Warning" } };
            var scheme = ScriptableObject.CreateInstance<NotificationUIControllerSchemeSO>().Set("_data", data);
            var baseData = new PanelControllerBaseData { Container = Container, View = View };
            Panel = scheme.CreatePanelController(ref baseData);
            Panel.ActivationLogic();
        }

        public void Wait(float p_seconds)
        {
            var frames = Math.Round(p_seconds / FrameTime);
            for (var frame = 0; frame < frames; frame++)
            {
                Time.deltaTime = FrameTime;
                DOTween.ManualUpdate(FrameTime, FrameTime);
                Panel.OnUpdate();
            }
        }

        public List<string> Describe()
        {
            return List.RuntimeElements.Select(x =>
            {
                var parts = new List<string> { x.Find("Title").GetComponent<TextMeshProUGUI>().text };
                var subText = x.Find("SubText");
                if (subText.gameObject.activeSelf) parts.Add(subText.GetComponent<TextMeshProUGUI>().text);
                var icon = x.Find("Icon");
                if (icon.gameObject.activeSelf) parts.Add("icon " + icon.GetComponent<Image>().sprite.name);
                parts.Add("alpha " + x.GetComponent<CanvasGroup>().alpha.ToString("0.##", CultureInfo.InvariantCulture));
                return string.Join(" | ", parts);
            }).ToList();
        }

        private static T AddChild<T>(GameObject p_parent, string p_name) where T : Component
        {
            var child = new GameObject(p_name, typeof(T));
            child.transform.SetParent(p_parent.transform);
            return child.GetComponent<T>();
        }
    }
}
