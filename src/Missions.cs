/*
 * Declares Missions, a MonoBehaviour component with no members.
 */
using UnityEngine;
using Shared;

public class Missions : MonoBehaviour {
		
}
