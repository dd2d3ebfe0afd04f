// Stand-in for the Wwise sound engine's Unity types: switch states and event posts recorded per game object.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace AK.Wwise
{
    [Serializable]
    public class Switch
    {
        internal static readonly Dictionary<GameObject, Dictionary<string, string>> States = new Dictionary<GameObject, Dictionary<string, string>>();

        public string Group;
        public string State;

        public void SetValue(GameObject p_gameObject)
        {
            if (!States.TryGetValue(p_gameObject, out var states))
                States[p_gameObject] = states = new Dictionary<string, string>();
            states[Group] = State;
        }
    }

    [Serializable]
    public class Event
    {
        public string Name;
        public readonly List<string> Posts = new List<string>();

        public void Post(GameObject p_gameObject)
        {
            Switch.States.TryGetValue(p_gameObject, out var states);
            var line = $"{Name} posted on {p_gameObject.name}: " + string.Join(", ", (states ?? new Dictionary<string, string>()).Select(x => $"{x.Key}={x.Value}"));
            Posts.Add(line);
            Console.WriteLine(line);
        }
    }
}
