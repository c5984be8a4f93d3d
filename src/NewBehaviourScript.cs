/*
 * Each GUI pass draws an editable 200x20 text field centred on this object's screen position, in
 * bold white with the assigned font.
 */
using UnityEngine;

public class NewBehaviourScript : MonoBehaviour
{
    public Font font;
    public string stringToEdit = "Hello World";

    private Vector3 v;
    private int xOffset = -100;
    private int yOffset = -10;
    
    void Awake()
    {
	
	}

	void Start ()
    {
	    
	}
	
	void Update ()
    {
	}

    void OnGUI()
    {
        
        GUIStyle style = new GUIStyle();
        style.fontStyle = FontStyle.Bold;
        style.font = font;
        style.normal.textColor = Color.white; 
        style.fontSize = 2; 
        style.alignment = TextAnchor.UpperCenter; 
        
 		Vector3 worldToScreenPoint = Camera.main.WorldToScreenPoint(transform.position);

        int bw = 200; 
        int bh = 20;
        // GUI rows count from the top while screen points count from the bottom, hence
        // Screen.height minus y; for example, height 600 and y 100 give a top of 600 - 100 - 10 =
        // 490.
        stringToEdit = GUI.TextField(new Rect(worldToScreenPoint.x - bw / 2, Screen.height - worldToScreenPoint.y - bh/2, bw, bh), stringToEdit, style);
    }
}
