/*
 * A pressable button that swaps between the child meshes "button_normal" and "button_down" as
 * touches or the mouse press and release over its own collider, and raises down, up and click
 * events. Each frame, when base events are enabled, Update raycasts from the main camera for the
 * first two touches and for the mouse. Every press goes through Process_ButtonDown and
 * Process_ButtonUp, whose isButtonDown/isButtonUp flags make repeated calls in the same state do
 * nothing. A click fires only when the release happens while the ray still hits this button.
 * Setters restyle it, and btnActive keeps it drawn pressed.
 */
using System.Collections.Generic;
using UnityEngine;

public class DialogButton : BaseGUIElement {
    public Transform buttonNormal;
    public Transform buttonDown;
    public bool isButtonDown;
    /// <summary>
    /// Starts true so Process_ButtonUp does nothing until a press has been seen.
    /// </summary>
    public bool isButtonUp = true;
    private TextMesh textMesh;

    public int ID;

    public Material[] materials;
    public Mesh[] meshes;

    public bool btnActive = false;

    public string TypeButton;
    public bool StatusDisabled = false;
    public Color colorDisabled = Color.gray;
    public Color colorEnabled = Color.white;

    /// <summary>
    /// Keyed by fingerId; an entry is added on a touch Began over the button and removed on Ended
    /// or Canceled, and this class never reads it.
    /// </summary>
    private Dictionary<int, Touch> listOfActiveTouches = new Dictionary<int, Touch>();
	
    public event ButtonOnClickHandler OnButtonClick;
    public event ButtonOnDownHandler OnButtonDown;

    public event ButtonOnUpHandler OnButtonUp;

    public delegate void ButtonOnClickHandler(DialogButton sender);

    public delegate void ButtonOnDownHandler(DialogButton sender);

    public delegate void ButtonOnUpHandler(DialogButton sender);

    /// <summary>
    /// Disable button
    /// </summary>
    /// <param name="disabled"></param>
    public void SetDisabled(bool disabled){
        if (disabled) {
            buttonNormal.renderer.material.color = colorDisabled;
        }
        else {
            buttonNormal.renderer.material.color = colorEnabled;
        }
        // Disabling sets both flags true, so Process_ButtonDown and Process_ButtonUp both return
        // without events; enabling clears isButtonDown so presses work again.
        isButtonDown = disabled;
        isButtonUp = true;
		StatusDisabled = disabled;
    }

    /// <summary>
    /// Hides rather than overrides BaseGUIElement.SetColor, so a call through a BaseGUIElement
    /// reference stores colorToSetup instead of painting the normal mesh.
    /// </summary>
    public void SetColor(Color color){
        buttonNormal.renderer.material.color = color;
    } 
    /// <summary>
    /// Unity support func
    /// </summary>
    public override void Awake() {
        base.Awake();
        // Missing children give null; the show/hide paths check for it, but SetDisabled, SetColor,
        // SetMaterials, SetMeshes and SetNormalChange use these without a check.
        buttonNormal = transform.FindChild("button_normal");
        buttonDown = transform.FindChild("button_down");

        // Start later searches for "TextButton" instead; if found, that TextMesh replaces this
        // one.
        Transform t = transform.FindChild("text");
        if (t != null) {
            textMesh = t.GetComponent<TextMesh>();
        }
    }

    public override void Start() {
        buttonNormal = transform.FindChild("button_normal");
        buttonDown = transform.FindChild("button_down");

        if (buttonDown != null) {
            // The down mesh is deactivated before base.Start collects renderers, and
            // GetComponentsInChildren skips inactive objects by default, so it is neither tinted
            // nor faded.
            buttonDown.gameObject.SetActiveRecursively(false);
        }
		if (buttonNormal != null) {
            buttonNormal.gameObject.SetActiveRecursively(true);
        }

        base.Start();
        Transform t = transform.FindChild("TextButton");
        if (t != null) {
            textMesh = t.GetComponent<TextMesh>();
            // Text other than the two literals "Tak" and "Nie" is coloured black.
            if (textMesh.text != "Tak" && textMesh.text != "Nie")
            SetTextColor(Color.black);
        }       
    }
    public void SetActiveBtn() {
        // Nothing in this class clears the flag, so from here on Update calls ButtonDownActive
        // every frame.
        btnActive = true;
    }
    public void PathStart() {
        if (buttonNormal != null) {
            buttonNormal.gameObject.SetActiveRecursively(true);
        }
        if (buttonDown != null) {
            buttonDown.gameObject.SetActiveRecursively(false);
        }
    }
    public void SetMaterials(int index) {
        // One index drives both states; it must be within materials.
        buttonNormal.renderer.material = materials[index];
        buttonDown.renderer.material = materials[index];    
    }
    public void SetMeshes(int index1, int index2) {
        buttonNormal.GetComponent<MeshFilter>().mesh=meshes[index1];
        buttonDown.GetComponent<MeshFilter>().mesh=meshes[index2];
    }
    public void SetNormalChange(bool change) {
        // True puts the normal mesh at x = 0, y = 0; false lifts it to y = 0.05; z is kept either
        // way.
        if (change == true)buttonNormal.transform.localPosition = new Vector3(0, 0, buttonNormal.transform.localPosition.z);
        else buttonNormal.transform.localPosition = new Vector3(0, 0.05f, buttonNormal.transform.localPosition.z);
    }

    /// <summary>
    /// Show is button down
    /// </summary>
    public void Process_ButtonDown() {
        // The flag check lets Update call this every frame during a hold while OnButtonDown fires
        // once per press.
        if (!isButtonDown) {
            if (buttonNormal != null) {
                buttonNormal.gameObject.SetActiveRecursively(false);
            }
            if (buttonDown != null) {
                buttonDown.gameObject.SetActiveRecursively(true);
            }
            isButtonDown = true;
            isButtonUp = false;
            if (OnButtonDown != null) OnButtonDown(this);
        }
    }

    public void ButtonDownActive() {
        // Shows the pressed mesh without changing flags or raising events, so a later real press
        // still fires OnButtonDown.
        if (!isButtonDown) {
            if (buttonNormal != null) {
                buttonNormal.gameObject.SetActiveRecursively(false);
            }
            if (buttonDown != null) {
                buttonDown.gameObject.SetActiveRecursively(true);
            }
        }
    }
	
    /// <summary>
    /// Show is button up
    /// </summary>
    public void Process_ButtonUp(bool launchEvent) {
        // OnButtonUp always fires before the click; with launchEvent false, as when a finger
        // slides off, only OnButtonUp fires.
        if (!isButtonUp) {
            if (buttonNormal != null) {
                buttonNormal.gameObject.SetActiveRecursively(true);
            }
            if (buttonDown != null) {
                buttonDown.gameObject.SetActiveRecursively(false);
            }
            isButtonUp = true;
            isButtonDown = false;
            if (OnButtonUp != null) OnButtonUp(this);
            if (launchEvent && OnButtonClick != null) OnButtonClick(this);
        }
    }

    public void SetText(string text) {
        textMesh.text = text;
    }

    public void SetTextColor(Color c) {
        textMesh.renderer.material.color = c;
    }
    /// <summary>
    /// Unity support func
    /// </summary>
    public override void Update() {
        base.Update();

        if (!IsEventsDisabled()) {
            for (int i = 0; i < Input.touchCount; i++) {
                // Only touches 0 and 1 are handled; a third touch returns from Update, skipping
                // the mouse path and the btnActive step for that frame.
                if (i>1) return;
                Touch t = Input.GetTouch(i);
                Ray ray = Camera.main.ScreenPointToRay(t.position);
                RaycastHit hitinfo;

                // The ray counts only when its nearest hit, within 512 units, is this transform,
                // so a collider in front or a child collider blocks the press.
                bool rcast = Physics.Raycast(ray, out hitinfo, 512);
                bool rayone = false;
                if (rcast && hitinfo.transform == transform) {
                    rayone = true;
                }
                switch (t.phase) {
                    case TouchPhase.Began:
                        if (rayone) {
                            listOfActiveTouches[t.fingerId] = t;
                            Process_ButtonDown();
                        }
                        break;

                    case TouchPhase.Moved:
                    case TouchPhase.Stationary:
                        if (rayone) {
                            Process_ButtonDown();
                        }
                        else {
                            // Sliding off while holding pops the button up without a click.
                            Process_ButtonUp(false);
                        }
                        break;

                    case TouchPhase.Ended:
                    case TouchPhase.Canceled:
                        if (rayone) {
                            Process_ButtonUp(true);
                        }
                        else {
                            Process_ButtonUp(false);
                        }
                        listOfActiveTouches.Remove(t.fingerId);
                        break;
                }
            }

            // start mouse emulator
            Vector3 trs = Input.mousePosition;
            Ray ray1 = Camera.main.ScreenPointToRay(trs);
            RaycastHit hitinfo1;
            bool rcast1 = Physics.Raycast(ray1, out hitinfo1, 512);
            bool rayone1 = false;
            if (rcast1 && hitinfo1.transform == transform) {
                rayone1 = true;
            }

            TouchPhase tp = TouchPhase.Stationary;
            if (Input.GetMouseButtonDown(0)) {
                tp = TouchPhase.Began;
            }
            else if (Input.GetMouseButtonUp(0)) {
                tp = TouchPhase.Ended;
            }
            else if (Input.GetMouseButton(0)) {
                tp = TouchPhase.Moved;
            }

            if (tp != TouchPhase.Stationary) {
                switch (tp) {
                    case TouchPhase.Began:
                        // Unlike the touch path, mouse presses add no entry to
                        // listOfActiveTouches.
                        if (rayone1) {
                            Process_ButtonDown();
                        }
                        break;

                    case TouchPhase.Moved:
                    case TouchPhase.Stationary:
                        if (rayone1) {
                            Process_ButtonDown();
                        }
                        else {
                            Process_ButtonUp(false);
                        }
                        break;

                    case TouchPhase.Ended:
                    case TouchPhase.Canceled:

                        if (rayone1) {
                            Process_ButtonUp(true);
                        }
                        else {
                            Process_ButtonUp(false);
                        }
                        break;
                }
            }
            // end mouse emulator
        }
	   // Runs even while events are disabled and after input handling, so the pressed look wins
	   // over any release in the same frame.
	   if(btnActive) {
		ButtonDownActive();
	    }
    }
}
