using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading.Tasks;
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

        /// <summary>A web server on loopback that answers every request with 204, for the start-up probe.</summary>
        public static string AnsweringServer()
        {
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            Task.Run(async () =>
            {
                while (true)
                {
                    using var client = await listener.AcceptTcpClientAsync();
                    var stream = client.GetStream();
                    await stream.ReadAsync(new byte[4096]);
                    await stream.WriteAsync(Encoding.ASCII.GetBytes("HTTP/1.1 204 No Content\r\nConnection: close\r\n\r\n"));
                }
            });
            return "http://127.0.0.1:" + ((IPEndPoint)listener.LocalEndpoint).Port + "/";
        }

        /// <summary>Starts with an answered probe, so the game connects and the menu has online play.</summary>
        public static Play Online() => new Play(null, AnsweringServer()).Do("wait 0.1");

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
