// Stand-in for the Photon LoadBalancing client. It talks to the stand-in server (LoadBalancingServer)
// over TCP at the address of the setting PHOTON_SERVER ("host:port", default 127.0.0.1:5055);
// MasterServerAddress is kept but never dialed. What arrives on the socket's thread is queued and
// handled only in Service(), on the game's thread.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Net.Sockets;
using System.Threading;

namespace ExitGames.Client.Photon.LoadBalancing
{
    /// <summary>Message kinds on the socket; each message is an object[] whose first item is one of these.</summary>
    internal static class Msg
    {
        // client -> server
        public const byte Create = 1, Join = 2, JoinRandom = 3, Leave = 4, Raise = 5, SetProperties = 6;
        // server -> client
        public const byte Lobby = 10, Joined = 11, Failed = 12, Event = 13;

        /// <summary>Room properties travel with each value encoded apart, so the server merges and relays them unread.</summary>
        public static Hashtable Encode(Hashtable props)
        {
            Hashtable h = new Hashtable();
            if (props != null) foreach (DictionaryEntry e in props) h[e.Key] = Protocol.Serialize(e.Value);
            return h;
        }

        public static Hashtable Decode(Hashtable blobs)
        {
            Hashtable h = new Hashtable();
            foreach (DictionaryEntry e in blobs) h[e.Key] = Protocol.Deserialize((byte[])e.Value);
            return h;
        }
    }

    public class LoadBalancingClient
    {
        class Connection { public TcpClient Tcp = new TcpClient(); public NetworkStream Stream; }

        Connection connection;
        readonly Queue<(Connection from, object[] message)> inbox = new Queue<(Connection, object[])>();

        public string UserName { get; set; }
        public string MasterServerAddress { get; set; }
        /// <summary>The address dialed: the stand-in server's.</summary>
        public string GameServerAddress { get; set; }

        public ClientState State { get; protected set; } = ClientState.Uninitialized;
        public Room CurrentRoom { get; private set; }
        public Player LocalPlayer { get; } = new Player("", -1);
        public Dictionary<string, RoomInfo> RoomInfoList { get; private set; } = new Dictionary<string, RoomInfo>();
        public int PlayersInRoomsCount { get; private set; }
        public int PlayersOnMasterCount { get; private set; }
        public int RoomsCount { get; private set; }

        /// <summary>The setting PHOTON_SERVER, "host:port"; 127.0.0.1:5055 when unset.</summary>
        public static string ServerAddress
        {
            get { string s = Environment.GetEnvironmentVariable("PHOTON_SERVER"); return string.IsNullOrEmpty(s) ? "127.0.0.1:5055" : s; }
        }

        /// <summary>Connects to the stand-in server and joins its lobby (State becomes JoinedLobby in Service()).</summary>
        public virtual bool ConnectToMaster(string appId, string gameVersion, string playerName)
        {
            if (connection != null) return false;
            if (!string.IsNullOrEmpty(playerName)) LocalPlayer.Name = playerName;
            string address = GameServerAddress = ServerAddress;
            int colon = address.LastIndexOf(':');
            Connection c = connection = new Connection();
            State = ClientState.ConnectingToMasterserver;
            new Thread(() => Receive(c, address.Substring(0, colon), int.Parse(address.Substring(colon + 1)))) { IsBackground = true }.Start();
            lastService = DateTime.UtcNow.Ticks;
            new Thread(() => Watch(c)) { IsBackground = true }.Start();
            return true;
        }

        /// <summary>A client nobody services any more (its object is gone) drops its connection after this long.</summary>
        static readonly TimeSpan DisconnectTimeout = TimeSpan.FromSeconds(10);
        long lastService;

        void Watch(Connection c)
        {
            while (connection == c)
            {
                Thread.Sleep(500);
                if (DateTime.UtcNow.Ticks - Interlocked.Read(ref lastService) <= DisconnectTimeout.Ticks) continue;
                c.Tcp.Close();
                return;
            }
        }

        void Receive(Connection c, string host, int port)
        {
            try
            {
                c.Tcp.NoDelay = true;
                c.Tcp.Connect(host, port);
                c.Stream = c.Tcp.GetStream();
                while (true)
                {
                    object[] m = Protocol.ReadFrame(c.Stream);
                    lock (inbox) inbox.Enqueue((c, m));
                }
            }
            catch (Exception) { }
            lock (inbox) inbox.Enqueue((c, null));
        }

        /// <summary>Handles what has arrived since the last call; call it every frame.</summary>
        public void Service()
        {
            Interlocked.Exchange(ref lastService, DateTime.UtcNow.Ticks);
            while (true)
            {
                (Connection from, object[] message) item;
                lock (inbox)
                {
                    if (inbox.Count == 0) return;
                    item = inbox.Dequeue();
                }
                if (item.from != connection) continue;
                if (item.message == null) { Drop(); continue; }
                Handle(item.message);
            }
        }

        void Handle(object[] m)
        {
            switch ((byte)m[0])
            {
                case Msg.Lobby:
                    Dictionary<string, RoomInfo> list = new Dictionary<string, RoomInfo>();
                    foreach (object[] r in (object[])m[1])
                        list[(string)r[0]] = new RoomInfo { Name = (string)r[0], PlayerCount = (int)r[1], MaxPlayers = (byte)(int)r[2], IsOpen = (bool)r[3] };
                    RoomInfoList = list;
                    PlayersInRoomsCount = (int)m[2];
                    PlayersOnMasterCount = (int)m[3];
                    RoomsCount = (int)m[4];
                    if (State == ClientState.ConnectingToMasterserver || State == ClientState.Leaving)
                    {
                        CurrentRoom = null;
                        LocalPlayer.ID = -1;
                        LocalPlayer.room = null;
                        State = ClientState.JoinedLobby;
                    }
                    break;
                case Msg.Joined:
                    Room room = new Room { Name = (string)m[1], MaxPlayers = (byte)(int)m[3], IsOpen = (bool)m[4] };
                    LocalPlayer.ID = (int)m[2];
                    int[] ids = (int[])m[5];
                    string[] names = (string[])m[6];
                    for (int i = 0; i < ids.Length; i++)
                        room.Add(ids[i] == LocalPlayer.ID ? LocalPlayer : new Player(names[i], ids[i]));
                    foreach (DictionaryEntry e in Msg.Decode((Hashtable)m[7])) room.CustomProperties[e.Key] = e.Value;
                    CurrentRoom = room;
                    State = ClientState.Joined;
                    break;
                case Msg.Failed:
                    if (State == ClientState.Joining) State = ClientState.JoinedLobby;
                    break;
                case Msg.Event:
                    EventData ev = new EventData { Code = (byte)m[1] };
                    int actor = (int)m[2];
                    ev[ParameterCode.ActorNr] = actor;
                    Room current = CurrentRoom;
                    if (ev.Code == EventCode.Join)
                    {
                        if (current != null && !current.Players.ContainsKey(actor)) current.Add(new Player((string)m[3], actor));
                    }
                    else if (ev.Code == EventCode.Leave)
                    {
                        if (current != null) current.Remove(actor);
                    }
                    else if (ev.Code == EventCode.PropertiesChanged)
                    {
                        Hashtable changed = Msg.Decode((Hashtable)m[3]);
                        if (current != null) foreach (DictionaryEntry e in changed) current.CustomProperties[e.Key] = e.Value;
                        ev[ParameterCode.Properties] = changed;
                    }
                    else
                        ev[ParameterCode.CustomEventContent] = m[3] == null ? null : Protocol.Deserialize((byte[])m[3]);
                    OnEvent(ev);
                    break;
            }
        }

        /// <summary>Called by Service(), on the game's thread, for every event received.</summary>
        public virtual void OnEvent(EventData photonEvent) { }

        bool Send(params object[] message)
        {
            Connection c = connection;
            if (c == null || c.Stream == null) return false;
            try { Protocol.WriteFrame(c.Stream, message); return true; }
            catch (Exception) { return false; }
        }

        bool SendOp(ClientState next, params object[] message)
        {
            if (!Send(message)) return false;
            State = next;
            return true;
        }

        string PlayerName()
        {
            if (!string.IsNullOrEmpty(UserName)) LocalPlayer.Name = UserName;
            return LocalPlayer.Name;
        }

        public bool OpCreateRoom(string roomName, bool isVisible, bool isOpen, byte maxPlayers, Hashtable customRoomProperties, string[] propsToListInLobby)
        {
            return SendOp(ClientState.Joining, Msg.Create, roomName, isVisible, isOpen, (int)maxPlayers, Msg.Encode(customRoomProperties), PlayerName());
        }

        public bool OpJoinRoom(string roomName)
        {
            return SendOp(ClientState.Joining, Msg.Join, roomName, PlayerName());
        }

        /// <summary>Joins an open room with a free place; 0 max players and null properties filter nothing out.</summary>
        public bool OpJoinRandomRoom(Hashtable expectedCustomRoomProperties, byte expectedMaxPlayers)
        {
            return SendOp(ClientState.Joining, Msg.JoinRandom, Msg.Encode(expectedCustomRoomProperties), (int)expectedMaxPlayers, PlayerName());
        }

        /// <summary>Leaves the room and goes back to the lobby.</summary>
        public bool OpLeaveRoom()
        {
            return SendOp(ClientState.Leaving, Msg.Leave);
        }

        /// <summary>Sends an event with the code and content to the others in the room.</summary>
        public bool OpRaiseEvent(byte eventCode, object customEventContent)
        {
            return Send(Msg.Raise, eventCode, Protocol.Serialize(customEventContent));
        }

        /// <summary>Merges the properties into the room's, here and, through the server, on the others.</summary>
        public bool OpSetCustomPropertiesOfRoom(Hashtable propertiesToSet)
        {
            if (CurrentRoom != null) foreach (DictionaryEntry e in propertiesToSet) CurrentRoom.CustomProperties[e.Key] = e.Value;
            return Send(Msg.SetProperties, Msg.Encode(propertiesToSet));
        }

        public void Disconnect()
        {
            Drop();
        }

        void Drop()
        {
            Connection c = connection;
            connection = null;
            if (c != null) c.Tcp.Close();
            State = ClientState.Disconnected;
        }
    }
}
