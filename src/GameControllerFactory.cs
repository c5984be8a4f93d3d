using UnityEngine;

/// <summary>
/// Game controller factory - spawn game controller instance when needed
/// </summary>
public class GameControllerFactory : MonoBehaviour 
{

	/// <summary>
	/// Empty Unity callbacks; this component holds no setup or per-frame logic.
	/// </summary>
	void Start () 
	{
	
	} // ()
	
	
	void Update () 
	{
	
	} // ()
	

}
