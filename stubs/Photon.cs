// Stand-in for the Photon PUN client and the Photon Cloud at once (Photon.Pun, Photon.Realtime, Photon.Chat): connection, rooms that last for the run, callbacks and networked Instantiate, in-process.
using System.Collections.Generic;
using System.Linq;
using Photon.Realtime;
using UnityEngine;
using UnityEngine.SceneManagement;

namespace Photon.Realtime
{
    public enum DebugLevel : byte { OFF, ERROR, WARNING, INFO, ALL }
    public enum ConnectionProtocol : byte { Udp, Tcp, WebSocket, WebSocketSecure }

    public class AppSettings
    {
        public string AppIdChat;
        public string AppVersion;
        public string FixedRegion;
        public string Server;
        public int Port;
        public DebugLevel NetworkLogging = DebugLevel.ERROR;
        public ConnectionProtocol Protocol = ConnectionProtocol.Udp;
        public bool EnableProtocolFallback = true;
        public bool IsBestRegion => string.IsNullOrEmpty(FixedRegion);
        public bool IsDefaultNameServer => string.IsNullOrEmpty(Server);
    }

    public class RoomOptions
    {
        public int MaxPlayers;
    }

    public class TypedLobby { }

    public class Room
    {
        public string Name { get; internal set; }
        public int MaxPlayers { get; internal set; }
        public int PlayerCount { get; internal set; }
    }
}

namespace Photon.Chat
{
    public class ChatAppSettings
    {
        public string AppIdChat;
        public string AppVersion;
        public string FixedRegion;
        public string Server;
        public ushort Port;
        public DebugLevel NetworkLogging;
        public ConnectionProtocol Protocol;
        public bool EnableProtocolFallback;
    }
}

namespace Photon.Pun
{
    public class ServerSettings
    {
        public AppSettings AppSettings = new AppSettings();
    }

    public class PhotonView : MonoBehaviour
    {
        public bool IsMine { get; internal set; }
    }

    public class MonoBehaviourPunCallbacks : MonoBehaviour
    {
        public virtual void OnConnectedToMaster() { }
        public virtual void OnJoinedRoom() { }
    }

    public static class PhotonNetwork
    {
        private static readonly Dictionary<string, Room> rooms = new Dictionary<string, Room>();
        private static bool connected;

        /// <summary>Host side: the prefabs that networked Instantiate finds by name, as Unity's Resources folder would hold them.</summary>
        public static readonly Dictionary<string, GameObject> Prefabs = new Dictionary<string, GameObject>();

        public static ServerSettings PhotonServerSettings { get; private set; } = new ServerSettings();
        public static Room CurrentRoom { get; private set; }

        static PhotonNetwork() => Host.OnReset += () =>
        {
            rooms.Clear();
            connected = false;
            CurrentRoom = null;
            PhotonServerSettings = new ServerSettings();
        };

        private static void Callback(System.Action<MonoBehaviourPunCallbacks> call)
        {
            foreach (var target in Host.Live<MonoBehaviourPunCallbacks>().Where(c => c.enabled)) call(target);
        }

        /// <summary>
        /// Sends OnConnectedToMaster to every enabled callback object before returning, whereas
        /// real PUN only starts connecting here and delivers the callback later.
        /// </summary>
        public static bool ConnectUsingSettings()
        {
            connected = true;
            Callback(c => c.OnConnectedToMaster());
            return true;
        }

        private static bool Enter(Room room)
        {
            room.PlayerCount++;
            CurrentRoom = room;
            Callback(c => c.OnJoinedRoom());
            return true;
        }

        /// <summary>
        /// A name already in use is logged and gives false, where real PUN sends the request and
        /// answers with OnCreateRoomFailed. Success calls OnJoinedRoom at once instead of later.
        /// </summary>
        public static bool CreateRoom(string roomName, RoomOptions roomOptions = null, TypedLobby typedLobby = null)
        {
            if (!connected || rooms.ContainsKey(roomName))
            {
                Debug.LogError("CreateRoom failed: " + (connected ? "a room named " + roomName + " exists" : "not connected"));
                return false;
            }
            var room = rooms[roomName] = new Room { Name = roomName, MaxPlayers = roomOptions?.MaxPlayers ?? 0 };
            return Enter(room);
        }

        public static bool JoinRoom(string roomName)
        {
            if (!connected || !rooms.TryGetValue(roomName, out var room) || room.MaxPlayers > 0 && room.PlayerCount >= room.MaxPlayers)
            {
                Debug.LogError("JoinRoom failed: " + (connected ? "no room " + roomName + " with space" : "not connected"));
                return false;
            }
            return Enter(room);
        }

        public static void LoadLevel(string levelName) => SceneManager.LoadScene(levelName);

        /// <summary>
        /// Takes the prefab from Prefabs without checking for a room, whereas real PUN loads it
        /// from a Resources folder and needs a joined room.
        /// </summary>
        public static GameObject Instantiate(string prefabName, Vector3 position, Quaternion rotation) =>
            Host.Clone(Prefabs[prefabName], null, position, rotation,
                copy => { foreach (var o in Host.Tree(copy)) foreach (var view in o.components.OfType<PhotonView>()) view.IsMine = true; });
    }
}
