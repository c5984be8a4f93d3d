/*
 * Static helpers for GameObject hierarchies: they activate or scale an object together with all of
 * its descendants recursively, and schedule a delayed iTween callback.
 */
using System.Collections;
using UnityEngine;

public class GOTools : MonoBehaviour
{
	public static object GetObjectField(object objType,  string propName)
	{  
         return new object();
	}

	public static void SetActiveStateArray(GameObject[] ago, bool state)
	{ 
		foreach (GameObject go in ago)
		{
			SetActiveState(go, state);
		}
	}

	public static void SetActiveState(GameObject go, bool state)
	{ 
		// Each child is switched and then recursed into before the object itself, so every
		// descendant is reached.
		for (int i = 0; i < go.transform.childCount; i++)
		{
			Transform t = go.transform.GetChild(i); 

            t.gameObject.SetActive(state);

            SetActiveState(t.gameObject, state); 
		}

        go.SetActive(state);
    }

    /// <summary>
    /// Every descendant gets the same uniform localScale; it is not multiplied by the parent's
    /// scale.
    /// </summary>
    public static void SetScale(GameObject go, float scale)
    {
        for (int i = 0; i < go.transform.childCount; i++)
        {
            Transform t = go.transform.GetChild(i);
            t.transform.localScale = new Vector3(scale, scale, scale);

            SetScale(t.gameObject, scale);
        }

        go.transform.localScale = new Vector3(scale, scale, scale);
    }

    public static void TweenDelayRun(float delay, string oncomplete, GameObject oncompletetarget, System.Object oncompleteparams = null)
	{
		// A zero-time ColorTo with a delay acts as a timer: iTween calls oncomplete on
		// oncompletetarget after delay seconds.
		Hashtable parameters = iTween.Hash("time", 0f, "delay", delay, "oncomplete", oncomplete, "oncompletetarget", oncompletetarget);

		if (oncompleteparams != null){
			parameters.Add("oncompleteparams", oncompleteparams);
		}

		iTween.ColorTo(oncompletetarget, parameters);  
	}

}
