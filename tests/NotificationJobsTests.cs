using System;
using ElleLia.Core.Localization.Logic;
using ElleLia.Helpers;
using ElleLia.VF.Notification.Data;
using ElleLia.VF.Notification.Example;
using ElleLia.VF.Notification.Logic;
using ElleLia.VF.Notification.Presentation;
using UnityEngine;
using UnityEngine.Localization;
using UnityEngine.Localization.Settings;
using Xunit;
using Zenject;

namespace ElleLia.VF.Notification.Tests
{
    public class NotificationJobsTests
    {
        private readonly NotificationScene _scene = new NotificationScene();

        private void Print(params INotification[] p_notifications)
        {
            foreach (var notification in p_notifications)
                _scene.Manager.Print(notification);
        }

        [Fact]
        public void InstallBindsOneManagerBuiltAtInstallTime()
        {
            Assert.Same(_scene.Manager, _scene.Container.Resolve<INotificationSceneManager>());

            var installer = ScriptableObject.CreateInstance<NotificationSceneInstaller>().Set("voiceData", ScriptableObject.CreateInstance<VoiceNotificationsConfigSO>());
            new DiContainer().Inject(installer);
            // Without a scene container the manager can't be built, which must already show at install time.
            Assert.Throws<InvalidOperationException>(installer.InstallBindings);
        }

        [Fact]
        public void DefaultNotificationShowsTitleSubtextAndIconFadingIn()
        {
            Print(new DefaultNotification("Low food", "Find food"), new DefaultNotification("Rest", ""), new DefaultNotification("Found", new Sprite { name = "Apple" }));
            Assert.Equal(new[] { "Low food | Find food | alpha 0", "Rest | alpha 0", "Found | icon Apple | alpha 0" }, _scene.Describe());
            _scene.Wait(0.3f);
            Assert.Equal(new[] { "Low food | Find food | alpha 1", "Rest | alpha 1", "Found | icon Apple | alpha 1" }, _scene.Describe());
        }

        [Fact]
        public void LocalizedNotificationLooksUpKeysAtDisplayTime()
        {
            var notification = new LocalizedNotification("hello", "hint", "UI");
            var table = LocalizationSettings.StringDatabase.GetTable("UI");
            table.AddEntry("hello", "Hello there");
            table.AddEntry("hint", "Press E");
            var fromString = new LocalizedNotification(new LocalizedString("UI", "hello"), null);
            Assert.Equal(("hello", "UI"), (fromString.TextLocalizationKey, fromString.LocalizationTable));

            Print(notification, fromString);
            Assert.Equal(new[] { "Hello there | Press E | alpha 0", "Hello there | alpha 0" }, _scene.Describe());
        }

        [Fact]
        public void WarningShowsWarningIconAndRepeatsMergeWhetherShownOrQueued()
        {
            LocalizationSettings.StringDatabase.GetTable("UI").AddEntry("ice", "Ice");
            Print(new WarningNotification("Storm"), new WarningNotification("Storm"),
                new WarningNotification("ice", "UI"), new WarningNotification("ice", "Other"),
                new WarningNotification("Fire"), new WarningNotification("Flood"), new WarningNotification("Flood"));
            Assert.Equal(new[] { "Storm | icon Warning | alpha 0", "Ice | icon Warning | alpha 0", "Fire | icon Warning | alpha 0" }, _scene.Describe());
            _scene.Wait(3f);
            Assert.Equal(new[] { "Flood | icon Warning | alpha 1" }, _scene.Describe());
        }

        [Fact]
        public void NonRepeatingMergesOnlySameTextAndSubtext()
        {
            Print(new NonRepeatingNotification("Hi", "x"), new NonRepeatingNotification("Hi", "x"), new NonRepeatingNotification("Hi", "y"),
                new DefaultNotification("Hi", "x"), new NonRepeatingNotification("Hi", "x"), new DefaultNotification("Hi", "x"));
            Assert.Equal(new[] { "Hi | x | alpha 0", "Hi | y | alpha 0", "Hi | x | alpha 0" }, _scene.Describe());
            _scene.Wait(3f);
            Assert.Equal(new[] { "Hi | x | alpha 1" }, _scene.Describe());
        }

        [Fact]
        public void FullPanelQueuesAndExpiredChunkLeavesTogetherThenRefills()
        {
            Print(new DefaultNotification("A"), new DefaultNotification("B"));
            _scene.Wait(1f);
            Print(new DefaultNotification("C"), new DefaultNotification("D"), new DefaultNotification("E"));
            Assert.Equal(new[] { "A | alpha 1", "B | alpha 1", "C | alpha 0" }, _scene.Describe());
            _scene.Wait(1.8f);
            Assert.Equal(new[] { "C | alpha 1", "D | alpha 1", "E | alpha 1" }, _scene.Describe());
            _scene.Wait(0.6f);
            Assert.Equal(new[] { "D | alpha 1", "E | alpha 1" }, _scene.Describe());
            // An expired chunk fades out once and refills up to the count when it expired, however
            // many are printed during its fade.
            _scene.Wait(1.1f);
            Print(new DefaultNotification("F"), new DefaultNotification("G"), new DefaultNotification("H"));
            _scene.Wait(0.5f);
            Assert.Equal(new[] { "F | alpha 1", "G | alpha 1" }, _scene.Describe());
        }

        [Fact]
        public void SayPostsVoiceEventWithTypeSwitchUnlessAHandlerRefuses()
        {
            BoolDelegate allow = () => true, refuse = () => false;
            _scene.Manager.Say(VoiceNotificationType.Bleeding);
            _scene.Manager.Say(VoiceNotificationType.Hungry);
            _scene.Manager.BlockVoiceNotification += refuse;
            _scene.Manager.BlockVoiceNotification += allow;
            _scene.Manager.Say(VoiceNotificationType.Thirsty);
            _scene.Manager.BlockVoiceNotification -= refuse;
            _scene.Manager.Say(VoiceNotificationType.Tired);
            Assert.Equal(new[] { "Play_Voice_Notification posted on Player: Voice_Notification=Hungry", "Play_Voice_Notification posted on Player: Voice_Notification=Tired" }, _scene.VoiceEvent.Posts);
        }

        [Fact]
        public void HiddenPanelGetsNoPrintsUntilShownAgain()
        {
            _scene.Panel.DeactivationLogic();
            Print(new DefaultNotification("Hidden"));
            Assert.False(_scene.View.activeSelf);
            Assert.Empty(_scene.Describe());
            _scene.Panel.ActivationLogic();
            Print(new DefaultNotification("Shown"));
            Assert.Equal(new[] { "Shown | alpha 0" }, _scene.Describe());
        }

        [Fact]
        public void ItemRedrawsOnUpdateUntilReusedForAnother()
        {
            var notification = new ChangingNotification { Text = "Old" };
            Print(notification);
            notification.Change("New");
            Assert.Equal(new[] { "New | alpha 0" }, _scene.Describe());

            var item = _scene.List.RuntimeElements[0].GetComponent<NotificationItem>();
            var other = new ChangingNotification { Text = "Other" };
            item.SetNotification(other, default, new LocalizationProjectManager());
            other.Text = "Unshown";
            notification.Change("Late");
            Assert.Equal(new[] { "Other | alpha 0" }, _scene.Describe());
        }

        private class ChangingNotification : INotification
        {
            public event Action OnUpdate;
            public string Text { get; set; }
            public string SubText => null;
            public bool UseLocalization => false;
            public string TextLocalizationKey => null;
            public string SubTextLocalizationKey => null;
            public string LocalizationTable => null;
            public Sprite Icon => null;
            public bool PreventStack => false;
            public bool MergeWithOther(INotification p_notification) => false;

            public void Change(string p_text)
            {
                Text = p_text;
                OnUpdate?.Invoke();
            }
        }
    }
}
