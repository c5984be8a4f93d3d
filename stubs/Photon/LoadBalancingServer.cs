// Stand-in for the Photon server: a plain server on loopback, rooms and relaying only. A connected
// client is in the lobby (and gets the room list whenever it changes) until it creates or joins a
// room. In a room: actor numbers from 1, Join to everyone, Leave to the others (also when a socket
// drops), custom events and room properties relayed to the others in the order sent. Content is
// relayed as the client encoded it, never read.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Threading;

namespace ExitGames.Client.Photon.LoadBalancing
{
    public class LoadBalancingServer
    {
        class Peer { public TcpClient Tcp; public NetworkStream Stream; public ServerRoom Room; public int Actor; public string Name; }

        class ServerRoom
        {
            public string Name; public bool Visible, Open; public int MaxPlayers, NextActor = 1;
            public List<Peer> Players = new List<Peer>();
            public Hashtable Properties = new Hashtable(); // key -> encoded value
        }

        readonly TcpListener listener;
        readonly object gate = new object();
        readonly List<Peer> peers = new List<Peer>();
        readonly Dictionary<string, ServerRoom> rooms = new Dictionary<string, ServerRoom>();
        Thread acceptThread;

        /// <summary>The port listened on (the chosen one when constructed with port 0).</summary>
        public int Port { get; private set; }

        public LoadBalancingServer(int port = 5055) { listener = new TcpListener(IPAddress.Loopback, port); }

        /// <summary>Starts listening on 127.0.0.1 and returns at once.</summary>
        public LoadBalancingServer Start()
        {
            listener.Start();
            Port = ((IPEndPoint)listener.LocalEndpoint).Port;
            acceptThread = new Thread(Accept) { IsBackground = true };
            acceptThread.Start();
            return this;
        }

        public void Stop()
        {
            listener.Stop();
            lock (gate) foreach (Peer p in peers.ToList()) p.Tcp.Close();
        }

        /// <summary>Runs a server on the port until the process ends.</summary>
        public static void Run(int port = 5055)
        {
            LoadBalancingServer server = new LoadBalancingServer(port).Start();
            Console.WriteLine("Photon stand-in server listening on 127.0.0.1:" + server.Port);
            server.acceptThread.Join();
        }

        void Accept()
        {
            while (true)
            {
                TcpClient tcp;
                try { tcp = listener.AcceptTcpClient(); }
                catch (Exception) { return; }
                tcp.NoDelay = true;
                Peer p = new Peer { Tcp = tcp, Stream = tcp.GetStream() };
                lock (gate) { peers.Add(p); SendLobby(); }
                new Thread(() => Serve(p)) { IsBackground = true }.Start();
            }
        }

        void Serve(Peer p)
        {
            try
            {
                while (true)
                {
                    object[] m = Protocol.ReadFrame(p.Stream);
                    lock (gate) Handle(p, m);
                }
            }
            catch (Exception) { }
            lock (gate)
            {
                Leave(p);
                peers.Remove(p);
                SendLobby();
            }
            p.Tcp.Close();
        }

        void Handle(Peer p, object[] m)
        {
            ServerRoom room;
            switch ((byte)m[0])
            {
                case Msg.Create:
                    string name = (string)m[1];
                    if (p.Room != null || rooms.ContainsKey(name)) { Send(p, Msg.Failed, "room exists: " + name); return; }
                    room = new ServerRoom { Name = name, Visible = (bool)m[2], Open = (bool)m[3], MaxPlayers = (int)m[4], Properties = (Hashtable)m[5] };
                    rooms[name] = room;
                    Enter(p, room, (string)m[6]);
                    return;
                case Msg.Join:
                    if (p.Room == null && rooms.TryGetValue((string)m[1], out room) && CanJoin(room)) Enter(p, room, (string)m[2]);
                    else Send(p, Msg.Failed, "can't join " + m[1]);
                    return;
                case Msg.JoinRandom:
                    Hashtable expected = (Hashtable)m[1];
                    int max = (int)m[2];
                    room = rooms.Values.FirstOrDefault(r => CanJoin(r) && (max == 0 || r.MaxPlayers == max)
                        && expected.Keys.Cast<object>().All(k => r.Properties[k] is byte[] b && b.SequenceEqual((byte[])expected[k])));
                    if (p.Room == null && room != null) Enter(p, room, (string)m[3]);
                    else Send(p, Msg.Failed, "no room to join");
                    return;
                case Msg.Leave:
                    Leave(p);
                    SendLobby();
                    return;
                case Msg.Raise:
                    if (p.Room != null) foreach (Peer o in p.Room.Players) if (o != p) Send(o, Msg.Event, (byte)m[1], p.Actor, m[2]);
                    return;
                case Msg.SetProperties:
                    if (p.Room == null) return;
                    foreach (DictionaryEntry e in (Hashtable)m[1]) p.Room.Properties[e.Key] = e.Value;
                    foreach (Peer o in p.Room.Players) if (o != p) Send(o, Msg.Event, EventCode.PropertiesChanged, p.Actor, m[1]);
                    return;
            }
        }

        static bool CanJoin(ServerRoom r) { return r.Open && (r.MaxPlayers == 0 || r.Players.Count < r.MaxPlayers); }

        void Enter(Peer p, ServerRoom room, string playerName)
        {
            p.Room = room;
            p.Actor = room.NextActor++;
            p.Name = playerName;
            room.Players.Add(p);
            Send(p, Msg.Joined, room.Name, p.Actor, room.MaxPlayers, room.Open,
                room.Players.Select(o => o.Actor).ToArray(), room.Players.Select(o => o.Name ?? "").ToArray(), room.Properties);
            foreach (Peer o in room.Players) Send(o, Msg.Event, EventCode.Join, p.Actor, p.Name);
            SendLobby();
        }

        void Leave(Peer p)
        {
            ServerRoom room = p.Room;
            if (room == null) return;
            room.Players.Remove(p);
            p.Room = null;
            if (room.Players.Count == 0) rooms.Remove(room.Name);
            foreach (Peer o in room.Players) Send(o, Msg.Event, EventCode.Leave, p.Actor, null);
        }

        /// <summary>The room list and counts, to every client in the lobby.</summary>
        void SendLobby()
        {
            object[] list = rooms.Values.Where(r => r.Visible).Select(r => (object)new object[] { r.Name, r.Players.Count, r.MaxPlayers, r.Open }).ToArray();
            int inRooms = rooms.Values.Sum(r => r.Players.Count);
            foreach (Peer p in peers.Where(x => x.Room == null))
                Send(p, Msg.Lobby, list, inRooms, peers.Count - inRooms, rooms.Count);
        }

        static void Send(Peer p, params object[] message)
        {
            try { Protocol.WriteFrame(p.Stream, message); }
            catch (Exception) { }
        }
    }
}
