/*
 * Builds and parses room names made of a level prefix, a "-" separator and a random suffix, and
 * tells whether a room still has space.
 */
using UnityEngine;
using System;
using ExitGames.Client.Photon.LoadBalancing;

public class RoomHelper {
	
	private static string stringSeparator = "-";
	
	public static string GetNewNameRoomOfLevel(string name) {
		return name+stringSeparator+RandomString();
	}
	
	/// <summary>
	/// Returns the part before the first "-" while PlayerCount differs from MaxPlayers and null
	/// once they are equal; e.g. "3-k2x..." with 1 of 2 players yields "3". A name without "-" is
	/// returned whole.
	/// </summary>
	public static string GetAvaibleRoom(RoomInfo roomInfo) {
		if(roomInfo.MaxPlayers != roomInfo.PlayerCount) {
			string[] words = roomInfo.Name.Split(new string[] {stringSeparator},StringSplitOptions.None);
			return words[0];
		} else {
			return null;
		}
	}
	
	public static string RandomString(int length = 20) { 
        // Seeded from Environment.TickCount, so the sequence depends on the tick at call time;
        // each character is one of 36 digits and lowercase letters.
        System.Random random = new System.Random(Environment.TickCount);
        string chars = "0123456789abcdefghijklmnopqrstuvwxyz";
        System.Text.StringBuilder stringBuilder = new System.Text.StringBuilder(length);
        for (int i = 0; i < length; i++)
        {
            stringBuilder.Append(chars[random.Next(chars.Length)]);
        }
        return stringBuilder.ToString();
    }
}
