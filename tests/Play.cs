using System.Linq;
using Example;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Tests
{
    /// <summary>Drives one run of the example as a player would, and reads what the game holds.</summary>
    public class Play
    {
        public Session Session { get; }
        public string Screen { get; private set; }

        public Play(string scene = null, params string[] probes)
        {
            Session = new Session(probes, scene);
            Screen = Session.Screen();
        }

        /// <summary>Starts offline and goes through the menu into the offline battle with the given HP choice.</summary>
        public static Play Battle(string hp = "HP100") => new Play().Do("click Continue", "click Play", "click " + hp);

        public Play Do(params string[] commands)
        {
            foreach (var command in commands) Screen = Session.Do(command);
            return this;
        }

        public static T Find<T>() where T : Object => Object.FindObjectOfType<T>();

        public static T[] All<T>() where T : Component =>
            Host.SceneObjects.Select(o => o.GetComponent<T>()).Where(c => c != null).ToArray();
    }
}
