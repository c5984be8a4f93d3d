/*
 * A horizontal slider whose value comes from sliderThumb's x position measured against this
 * object's BoxCollider width, mapped to 0..1 and passed to OnSliderChangeValue. While a touch
 * stays over the collider, Update moves the thumb to the hit point's local x and reports the
 * value. SetValue places the thumb from a value without reporting. OnSliderChangeValue is a plain
 * delegate field, not an event, so assigning to it replaces any earlier handler.
 */
using UnityEngine;

public class DialogSlider : BaseGUIElement {
    public Transform sliderThumb;

    public SliderChangeValueHandler OnSliderChangeValue;

    public delegate void SliderChangeValueHandler(DialogSlider slider, float val);

    /// <summary>
    /// Unity support func
    /// </summary>
    public override void Awake() {
        base.Awake();
    }

    public override void Start() {
        base.Start();
    }

    private void Process_SliderDown() {
        // The collider must be a BoxCollider; any other type makes the cast throw.
        BoxCollider bounds = (BoxCollider) collider;

        // Example: width 2, thumb x 0 gives 0 * 1.03 + 1 = 1, so val = 0.5; Clamp01 pins positions
        // past either edge to 0 or 1.
        Vector3 pos = sliderThumb.localPosition*1.03f + bounds.size*0.5f;
        float val = Mathf.Clamp01(pos.x/bounds.size.x);
        if (OnSliderChangeValue != null) OnSliderChangeValue(this, val);
    }

    private void Process_SliderUp(bool launchEvent) {
        if (launchEvent) {
            BoxCollider bounds = (BoxCollider) collider;
            Vector3 pos = sliderThumb.localPosition*1.03f + bounds.size*0.5f;
            float val = Mathf.Clamp01(pos.x/bounds.size.x);
            if (launchEvent && OnSliderChangeValue != null) OnSliderChangeValue(this, val);
        }
    }

    public void SetValue(float val) {
        BoxCollider bounds = (BoxCollider) collider;
        // 0.97087383 is about 1/1.03; e.g. width 2 and val 0.5 put the thumb at x ≈ -0.029, which
        // Process_SliderDown reads back as 0.485.
        val *= 0.97087383f;
        Vector3 pos = sliderThumb.localPosition;
        pos.x = bounds.size.x*val - bounds.size.x*0.5f;
        sliderThumb.localPosition = pos;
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
                        if (rayone) {
                            Process_SliderDown();
                        }
                        break;

                    case TouchPhase.Moved:
                    case TouchPhase.Stationary:
                        Vector3 pos = sliderThumb.localPosition;
                        // Any hit gives a transform, but the point is in the hit object's local
                        // space, and it is applied only when that object is this slider.
                        if (hitinfo.transform) {
                            Vector3 hitpos = hitinfo.transform.InverseTransformPoint(hitinfo.point);
                            pos.x = hitpos.x;
                            if (rayone) {
                                sliderThumb.localPosition = pos;
                            }
                        }

                        if (rayone) {
                            Process_SliderDown();                                                        
                        }
                        else {                            
                            // With false, Process_SliderUp does nothing.
                            Process_SliderUp(false);                                                        
                        }
                        break;

                    case TouchPhase.Ended:
                    case TouchPhase.Canceled:
                        // The value is reported once on release; the second call, with false, has
                        // no effect.
                        Process_SliderUp(true);
                        Process_SliderUp(false);
                        break;
                }
            }
        }
    }
}
