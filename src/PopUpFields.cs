/*
 * Field-description popup placed next to the pointer, without closing other popups or showing the
 * background. Its text comes from GameConfig.FieldDescription for the given id.
 */
using UnityEngine;

public class PopUpFields : BasePopUp
{

    public TextMesh LabelMiddle;

    public void Show(GameConfig.Fields_ID id = GameConfig.Fields_ID.f01)
    {
        Show(false, false, false);
        LabelMiddle.text = GameConfig.FieldDescription[id];
		Vector3 pos = Camera.main.ScreenToWorldPoint (Input.mousePosition);
		
		float tmpX = 0;
		// Shifts 2 units toward x = 0 and 0.8 up. For example, a pointer at world x = 3 puts the
		// popup at x = 1.
		if (pos.x>0) {
			tmpX = pos.x - 2;	
		}else {
			tmpX = pos.x + 2;	
		}
		
		float tmpY = pos.y + 0.8f;
		 
		transform.position = new Vector3 (tmpX, tmpY, transform.position.z);
    }
}
