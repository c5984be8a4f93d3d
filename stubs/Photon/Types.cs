// Stand-in for the Photon client: the event, code, state, player and room types that the game's
// scripts use (namespaces ExitGames.Client.Photon and ExitGames.Client.Photon.LoadBalancing).
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace ExitGames.Client.Photon
{
    /// <summary>An event received in a room: its code and its parameters by ParameterCode.</summary>
    public class EventData
    {
        public byte Code { get; set; }
        public Dictionary<byte, object> Parameters { get; set; } = new Dictionary<byte, object>();

        /// <summary>The parameter, or null when the event doesn't carry it.</summary>
        public object this[byte key]
        {
            get { object v; Parameters.TryGetValue(key, out v); return v; }
            set { Parameters[key] = value; }
        }

        public override string ToString() { return "Event " + Code; }

        public string ToStringFull() { return "Event " + Code + ": " + Protocol.ToText(Parameters); }
    }
}

namespace ExitGames.Client.Photon.LoadBalancing
{
    public static class ParameterCode
    {
        /// <summary>The actor the event is about (Join, Leave) or from (custom events, properties).</summary>
        public const byte ActorNr = 1;
        /// <summary>The content of a custom event.</summary>
        public const byte CustomEventContent = 3;
        /// <summary>On PropertiesChanged: the room properties that were set (Hashtable).</summary>
        public const byte Properties = 4;
    }

    public static class EventCode
    {
        public const byte Join = 255;
        public const byte Leave = 254;
        public const byte PropertiesChanged = 253;
    }

    public enum ClientState
    {
        Uninitialized, ConnectingToMasterserver, JoinedLobby, Joining, Joined, Leaving, Disconnected
    }

    public class Player
    {
        internal Room room;

        public Player(string name, int id) { Name = name; ID = id; }

        /// <summary>The actor number in the current room; -1 outside a room.</summary>
        public int ID { get; internal set; }
        public string Name { get; set; }
        public bool IsMasterClient { get { return room != null && room.MasterClientId == ID; } }

        public override string ToString() { return "#" + ID + " '" + Name + "'" + (IsMasterClient ? " master" : ""); }
    }

    /// <summary>A room as the lobby lists it.</summary>
    public class RoomInfo
    {
        public string Name { get; internal set; }
        public int PlayerCount { get; internal set; }
        public byte MaxPlayers { get; internal set; }
        public bool IsOpen { get; internal set; }
    }

    /// <summary>The room the client is in.</summary>
    public class Room : RoomInfo
    {
        public Dictionary<int, Player> Players { get; } = new Dictionary<int, Player>();
        public Hashtable CustomProperties { get; } = new Hashtable();

        /// <summary>The lowest actor number present.</summary>
        public int MasterClientId { get { return Players.Count == 0 ? 0 : Players.Keys.Min(); } }

        internal void Add(Player p) { p.room = this; Players[p.ID] = p; PlayerCount = Players.Count; }

        internal void Remove(int id) { Players.Remove(id); PlayerCount = Players.Count; }

        public override string ToString()
        {
            return "Room '" + Name + "' " + PlayerCount + "/" + MaxPlayers + (IsOpen ? " open" : " closed") + " props " + Protocol.ToText(CustomProperties);
        }
    }
}
