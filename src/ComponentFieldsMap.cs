/*
 * Builds a mission's row of field tiles and shifts the map left by about half the row's width. It
 * records each field's grid position in PosField, which ComponentIndicator uses to place pawns.
 * Each tile's collider is hooked both to the GUI manager and to a local hover tint: gray on mouse
 * over, white on any other event. SetMap destroys the previously built tiles before adding new
 * ones.
 */
using UnityEngine;
using System.Collections.Generic;

public class ComponentFieldsMap : MonoBehaviour {

	public GameObject PrefabField;
	GUIManager GUIM;

	void Awake () {
		GUIM = (GUIManager)FindObjectOfType (typeof(GUIManager));	
	}
	List<GameObject> lgo = new List<GameObject>();
	public List<Vector3>  PosField = new List<Vector3>();
	public void SetMap (GameConfig.Missions_ID id)
	{
		PosField.Clear();

		foreach(GameObject go in lgo){
			Destroy(go);
		}
		int howMuchFields = GameConfig.FieldsOfMission[id].Length;
		// Example: 10 fields put the map at x = -3.465, so tiles land from -2.825 up to 2.935,
		// roughly around zero.
		transform.position = new Vector3( -((0.63f*howMuchFields)/2)-0.315f, transform.position.y, transform.position.z);
		int fields_index = 0;
		foreach( GameConfig.Fields_ID id_field in GameConfig.FieldsOfMission[id]){
			fields_index += 1;
			GameObject go_field = Instantiate(PrefabField, new Vector3(0,0,0),Quaternion.identity) as GameObject;
			go_field.transform.parent = transform;
			ComponentField CF = go_field.GetComponent<ComponentField>();			
			Texture2D tex = CF.SetField (id_field);
			CF.ID = id_field;
			
			float AdjustPos = 0f;
			float AdjustScale = 1f;
			if (id_field == GameConfig.Fields_ID.f01){
				AdjustPos = -1.2675f;
				AdjustScale = 4.9f;
			}
			if (id_field == GameConfig.Fields_ID.f21){
				AdjustPos = 0.23f;
				AdjustScale = 1.74f;
			}
			go_field.transform.localScale = new Vector3(AdjustScale,1f,1f);
			// Tile i (counted from 1) sits 0.64 per step right of the map origin, and f01 and f21
			// get their own offset and horizontal stretch. PosField stores the unadjusted spot, so
			// pawns follow the plain grid step.
			go_field.transform.position = new Vector3( transform.position.x + 0.64f*fields_index + AdjustPos, transform.position.y, transform.position.z);
			PosField.Add(new Vector3( transform.position.x + 0.64f*fields_index, transform.position.y, transform.position.z));
			lgo.Add(go_field);
			go_field.GetComponentInChildren<ColliderEvents>().OnCollider += GUIM.OnFieldEvents;
			go_field.GetComponentInChildren<ColliderEvents>().OnCollider += this.HandleOnCollider;
		}		
	}

	void HandleOnCollider (ColliderEvents o, ColliderEvents.Events e)
	{
		if (e==ColliderEvents.Events.MOUSE_OVER){
			o.renderer.material.color = Color.gray;
		} else {
			o.renderer.material.color = Color.white;
		}
	}



	void Start () {
		SetMap(GameConfig.Missions_ID.m01);
	}
}
