using System;
using System.Globalization;
using ElleLia.Helpers;
using ElleLia.VF.Notification.Data;
using ElleLia.VF.Notification.Example;
using ElleLia.VF.Notification.Logic;
using UnityEngine.Localization;
using UnityEngine.Localization.Settings;

var scene = new NotificationScene();
BoolDelegate refuse = () => false;
string line;
while ((line = Console.ReadLine()) != null)
{
    var words = line.Split(' ', 2);
    var argument = words.Length > 1 ? words[1] : string.Empty;
    var texts = argument.Split('|');
    try
    {
        switch (words[0])
        {
            case "string":
                var entry = argument.Split(' ', 3);
                LocalizationSettings.StringDatabase.GetTable(entry[0]).AddEntry(entry[1], entry[2]);
                break;
            case "default":
                scene.Manager.Print(texts.Length > 1 ? new DefaultNotification(texts[0], texts[1]) : new DefaultNotification(texts[0]));
                break;
            case "nonrepeating":
                scene.Manager.Print(texts.Length > 1 ? new NonRepeatingNotification(texts[0], texts[1]) : new NonRepeatingNotification(texts[0]));
                break;
            case "warning":
                scene.Manager.Print(new WarningNotification(argument));
                break;
            case "localized":
                var tableAndKey = argument.Split(' ', 2);
                var keys = tableAndKey[1].Split('|');
                scene.Manager.Print(keys.Length > 1
                    ? new LocalizedNotification(keys[0], keys[1], tableAndKey[0])
                    : new LocalizedNotification(new LocalizedString(tableAndKey[0], keys[0]), null));
                break;
            case "say" when Enum.TryParse<VoiceNotificationType>(argument, out var type) && Enum.IsDefined(type):
                scene.Manager.Say(type);
                break;
            case "block":
                scene.Manager.BlockVoiceNotification += refuse;
                break;
            case "unblock":
                scene.Manager.BlockVoiceNotification -= refuse;
                break;
            case "hide":
                scene.Panel.DeactivationLogic();
                break;
            case "show":
                scene.Panel.ActivationLogic();
                break;
            case "wait":
                scene.Wait(float.Parse(argument, CultureInfo.InvariantCulture));
                var shown = scene.Describe();
                Console.WriteLine(shown.Count == 0 ? "panel: empty" : "panel:\n  " + string.Join("\n  ", shown));
                break;
            default:
                Console.WriteLine($"not understood: {line}");
                break;
        }
    }
    catch (Exception exception)
    {
        Console.WriteLine($"not understood: {line} ({exception.Message})");
    }
}
