/*
 * During Awake, finds a ComponentAnimatedValues in the scene and stores it in the public field,
 * overwriting any value assigned in the inspector.
 */
using UnityEngine;

public class ComponentAnimatedValuesTest : MonoBehaviour {

    public ComponentAnimatedValues instanceComponentAnimatedValues;


    protected void Awake()
    {
        instanceComponentAnimatedValues = (ComponentAnimatedValues)FindObjectOfType(typeof(ComponentAnimatedValues));
    }

	// Use this for initialization
	void Start () {
	
	}
	

}
