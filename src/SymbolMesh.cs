/*
 * Shows one mesh from a list on the object's MeshFilter and plays iTween effects on it: a scale
 * pulse for scatter, and an emission colour cycle with a position shake for a hit. Each effect
 * starts by calling StopAllAnims, which cancels running tweens on the object, resets emission to
 * gray and sets the colour back to opaque white, undoing SetDim.
 */
using UnityEngine;

public class SymbolMesh : MonoBehaviour
{
	public Mesh[] mesh;

	int iMeshIndex;
	
	bool loopAnim = false;
	
	public void SetMeshIndex(int meshIndex)
	{
		iMeshIndex = meshIndex;

		// meshIndex must be within the mesh array.
		this.transform.GetComponent<MeshFilter>().mesh = mesh[meshIndex];
	}
	
	public int GetMeshIndex()
	{
		return iMeshIndex;
	}
	
	void Start()
	{
		StopAllAnims ();
	}
	
	public void StopAllAnims()
	{
		loopAnim = false;
		
		iTween.Stop (this.gameObject);
		this.renderer.material.SetColor ("_Emission", Color.gray);
		this.renderer.material.SetColor ("_Color", new Color (1, 1, 1, 1));
	}
	
	public void SetScatterAnim(float alltime = 1)
	{
		StopAllAnims ();
		
		AnimScale (alltime);
	}

	public void SetHitAnim(float alltime = 1)
	{
		StopAllAnims ();
		
		AnimRainbow (alltime);
		AnimShake (alltime);
	}
	
	public void SetDim()
	{
		this.renderer.material.SetColor ("_Color", new Color (0.5f, 0.5f, 0.5f, 0.6f));
	}
	
	void AnimShake(float time)
	{
		// The shake lasts half the given time, moving up to 0.1 on x and y.
		iTween.ShakePosition (
			this.gameObject,
			iTween.Hash("x", 0.1f, "y", 0.1f, "time", time / 2));
	}
	
	void AnimRainbow(float alltime = 1)
	{
		Color[] color = { Color.red, Color.blue, Color.gray, Color.red, Color.blue, Color.gray };
		
		// Each of the six colours gets an equal share of the time, and the delays are staggered.
		// With alltime 1, each step lasts about 0.167 s, and the steps start at 0, 0.167, 0.333
		// and so on.
		float a = (alltime) / color.Length;
		float delay = 0f;
		
		int i = 0;
		string runMethod = string.Empty;
		foreach (Color item in color) 
		{
			i++;
			// Only the last tween names AnimRainbow as its completion callback, and only when
			// loopAnim is set, so the cycle restarts with the same alltime.
			if (i == color.Length && loopAnim)
			{
				runMethod = "AnimRainbow";
			}
			iTween.ColorTo (this.gameObject, iTween.Hash ("color", item, "NamedColorValue", "_Emission", 
			                                                                         "delay", delay,
			                                                                         "time", a,
			                                                                         "oncomplete", runMethod, 
			                                                                         "oncompletetarget", this.gameObject,
			                                                                         "oncompleteparams", alltime));
			delay += a;
		}
	}

	
	void AnimScale(float time)
	{
		StopAllAnims ();
		// The object grows to 1.3 on x and y over the first half of the time. The second tween is
		// delayed by that half and brings it back to scale one. With time 1, that is 0.5 s up and
		// 0.5 s down, and z stays at 1.
		float scale = 1.3f;
		iTween.ScaleTo (
			this.gameObject,
			iTween.Hash ("scale", new Vector3 (scale, scale, 1), "time", time / 2));

		iTween.ScaleTo (
			this.gameObject, 
			iTween.Hash ("scale", Vector3.one, "time", time / 2, "delay", time / 2));
	}
}
