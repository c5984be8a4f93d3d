using UnityEngine;

/// <summary>
/// Has no behaviour; attaching it changes nothing in the scene.
/// </summary>
public class TestConcept : MonoBehaviour {



	// Use this for initialization
	void Start () {



	}
}
