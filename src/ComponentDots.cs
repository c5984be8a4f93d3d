/*
 * Lights the first N of fifteen numbered dots and switches the rest off.
 */
using UnityEngine;
using System.Collections.Generic;

public class ComponentDots : MonoBehaviour {

	public GameObject PrefabDot;
	public GameObject DotsContainer;

	List<GameObject> lgo = new List<GameObject>();

	void Awake () {
		Init();
	}

	private void Init() {
	}
	public void SetDotsState(int numberFields) {
		for (int i=0;i<=14;i++){
			bool state = true;
			// Example: numberFields 4 leaves dots 0 to 3 on and 4 to 14 off.
			if (i>=numberFields) state = false;				
			DotsContainer.transform.FindChild(i.ToString()).FindChild("on").gameObject.active=state;
		}
	}	
	void Start () {

	}
}
