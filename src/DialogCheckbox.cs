/*
 * A toggle that shows the "checkbox_on" or "checkbox_off" child to match checboxSelected and flips
 * it when a touch ends over its own collider. Awake needs both children and a "Label" child with a
 * TextMesh, and starts in the off look. Only touches are read, with no mouse path.
 */
using UnityEngine;

public class DialogCheckbox : BaseGUIElement {
    private Transform buttonNormal;
    private Transform buttonDown;
    public bool checboxSelected;
    private TextMesh textMesh;

    public event CheckboxSelectedHandler OnCheckboxSelected;

    public delegate void CheckboxSelectedHandler(DialogCheckbox sender);

    /// <summary>
    /// Unity support func
    /// </summary>
    public override void Awake() {
        base.Awake();
        buttonNormal = transform.FindChild("checkbox_off");
        buttonDown = transform.FindChild("checkbox_on");

        // FindChild returns null for a missing child, so a missing Label, checkbox_off or
        // checkbox_on makes Awake throw.
        textMesh = transform.FindChild("Label").GetComponent<TextMesh>();
        buttonNormal.gameObject.SetActiveRecursively(true);
        buttonDown.gameObject.SetActiveRecursively(false);
    }

    public override void Start() {
        base.Start();
    }

    /// <summary>
    /// Raises no event, so code can set the state without notifying listeners.
    /// </summary>
    public void SetCheckboxSelected(bool selected) {
        checboxSelected = selected;
        buttonNormal.gameObject.SetActiveRecursively(!checboxSelected);
        buttonDown.gameObject.SetActiveRecursively(checboxSelected);
    }

    /// <summary>
    /// Check is button up
    /// </summary>
    private void Process_CheckboxUp() {
        // The flag is flipped before listeners run, so a handler reads the new value from
        // sender.checboxSelected.
        checboxSelected = !checboxSelected;

        SetCheckboxSelected(checboxSelected);

        if (OnCheckboxSelected != null) OnCheckboxSelected(this);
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
                Touch t = Input.GetTouch(i);
                Ray ray = Camera.main.ScreenPointToRay(t.position);
                RaycastHit hitinfo;

                bool rcast = Physics.Raycast(ray, out hitinfo, 512);
                bool rayone = false;
                if (rcast && hitinfo.transform == transform) {
                    rayone = true;
                }
                switch (t.phase) {
                    case TouchPhase.Began:
                        break;

                    case TouchPhase.Moved:
                    case TouchPhase.Stationary:
                        break;

                    case TouchPhase.Ended:
                    case TouchPhase.Canceled:
                        // Toggles on release over the checkbox for both Ended and Canceled; Began
                        // and Moved are ignored, so a touch that starts elsewhere but ends here
                        // still toggles.
                        if (rayone) {
                            Process_CheckboxUp();
                        }
                        break;
                }
            }
        }
    }
}
