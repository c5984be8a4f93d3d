/*
 * Spawns a floating text label showing a signed integer at a given point, then moves it up or down
 * while enlarging and fading it, and destroys it when the move ends. SetValue only forwards to
 * Draw. The move's completion callback is sent back to this component's DestroyGameObject, with
 * the spawned label as its parameter.
 */
using UnityEngine;

public class ComponentAnimatedValues : MonoBehaviour {

    public GameObject PrefabAnimatedValue;
   
    public void SetValue(Vector3 posStart, int val)
    {
        Draw(posStart,val);
    }

    void Draw(Vector3 posStart, int val)
    { 
        GameObject go2 = (GameObject)Instantiate(PrefabAnimatedValue, new Vector3(0f, 0f, 0f), Quaternion.identity);
        go2.transform.parent = this.transform;
        go2.transform.position = this.transform.position;
        // Only x and y come from posStart; z is taken from this object, so the position set just
        // before is immediately replaced.
        go2.transform.position = new Vector3(posStart.x, posStart.y, this.transform.position.z);
        
        string txt = val.ToString();
        Color color = Color.red;
        float dstFlyVal = -1f;
        // Zero counts as positive. For example, 5 gives a white "+5" drifting 0.7 up, and -3 gives
        // a red "-3" drifting 0.7 down, because ToString already supplies the minus sign.
        if (val>=0)
        {
            color = Color.white;
            txt = "+" + txt;
            dstFlyVal = 1f;
        }

        TextMesh tm = go2.GetComponent<TextMesh>();
        tm.text = txt;
        tm.renderer.material.color = color;

        Vector3 deltaFly = new Vector3(0f, 0.7f, 0f);
        Vector3 pos = posStart + (deltaFly * dstFlyVal);
        float time = 2.5f;

        // All three tweens last 2.5 s, so the label has fully faded and grown to 1.6 when the move
        // completes and the callback destroys it.
        iTween.MoveTo(go2, iTween.Hash("x", pos.x, "y", pos.y, "time", time, "oncomplete", "DestroyGameObject", "oncompletetarget", this.gameObject, "oncompleteparams", go2));
        iTween.ScaleTo(go2, iTween.Hash("x", 1.6f, "y", 1.6f, "time", time));
        iTween.FadeTo(go2, iTween.Hash("alpha", 0f, "time", time));
    }

    void DestroyGameObject(GameObject go)
    {
        Destroy(go);
    }

	// Use this for initialization
	void Start () {
	
	}

}
