/*
 * Loads a named Texture2D from Resources, sets it as this object's material main texture and
 * returns it.
 */
using UnityEngine;

public class AssignTexture : MonoBehaviour {

	// Use this for initialization
    void Start()
    {
	
	}
	
    public Texture2D LoadingTextureResources (string resName){

		Texture2D textureResource = (Texture2D) Resources.Load(resName, typeof(Texture2D));
		renderer.material.mainTexture = textureResource;

   		return textureResource;
	}
}
