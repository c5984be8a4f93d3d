/*
 * Describes one atlas sprite: its texture tiling and offset, its world size at 0.01 units per
 * pixel, its UV corners and, for trimmed frames, a mesh offset. ApplyToGameObject copies the
 * tiling, offset and size onto one renderer material and the transform.
 */
using UnityEngine;

public class CSprite
{
	public Vector2 tiling;
	public Vector2 offset;
	public Vector3 size;
	
	public Vector2	uvFrom = Vector2.zero;
	public Vector2	uvTo   = Vector2.one;
	
	public Vector3 meshOffset;
	public bool IsTrimmed;
	
	public CSprite(Vector2 tiling,Vector2 offset,float width, float height)
	{
		this.tiling = tiling;
		this.offset = offset;

		size = new Vector3(width * 0.01f, height * 0.01f, 1.0f);
		
		meshOffset = Vector3.zero;
		IsTrimmed = false;
	}
	public CSprite(Vector2 tiling,Vector2 offset,float width, float height, Vector2 sourceSize, Vector2 sourceColorPos, Vector2 sourceColorSize)
	{
		this.tiling = tiling;
		this.offset = offset;

		size = new Vector3(width * 0.01f, height * 0.01f, 1.0f);
		
		Vector3 meshOffset = Vector3.zero;
		
		// Example: a 100x80 source with colour at (10,20) gives x = 90*0.5-100 = -55 and y =
		// 60*0.5-80 = -50, which is scaled to (-0.55,-0.5).
		meshOffset.x = (sourceSize.x - sourceColorPos.x) * 0.5f - sourceSize.x;
		meshOffset.y = (sourceSize.y - sourceColorPos.y) * 0.5f - sourceSize.y;
		
		meshOffset *= 0.01f;
		this.meshOffset = meshOffset;
		
		IsTrimmed = true;
	}
	
	public void ApplyToGameObject(GameObject obj, int materialID)
	{
		obj.renderer.materials[materialID].mainTextureOffset = offset;
		obj.renderer.materials[materialID].mainTextureScale = tiling;
	
		obj.transform.localScale = size;
	}
}
