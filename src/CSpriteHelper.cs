/*
 * Applies a named atlas sprite to this object. Awake fetches the manager and, if autoSetup is set,
 * sets up material slot 0. SetupToLayer copies the sprite's offset, tiling and size onto the
 * object.
 */
using UnityEngine;

public class CSpriteHelper : MonoBehaviour {
	
	private CSpriteManager spriteManager;
	
	public string fileName;
	public string spriteName;
	public bool autoSetup;
	
	void Awake()
	{
		spriteManager = CSpriteManager.Get();
		if(autoSetup)
		{
			SetupToLayer(0);
		}
	}
	public void SetupToLayer(int layer)
	{
		CSprite sprite = spriteManager.GetSprite(fileName, spriteName);
		renderer.materials[layer].mainTextureOffset = sprite.offset;
		renderer.materials[layer].mainTextureScale = sprite.tiling;
	
		transform.localScale = sprite.size;
	}
}
