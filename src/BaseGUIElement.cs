/*
 * Fades a widget in and out by writing visibleWeight into the alpha of every child MeshRenderer
 * material, and gates input through an events-disabled flag that subclasses check before reading
 * touches. Show starts a fade up. Hide starts a fade down and disables events at once. Update
 * moves visibleWeight by twice the frame time, so a full fade takes about half a second; when a
 * fade down ends, it deactivates the hierarchy and unloads unused assets. Awake caches renderers
 * and activates all children, and Start tints each renderer's RGB from colorToSetup.
 */
using UnityEngine;

/// <summary>
/// Base old-fashion gui element
/// </summary>
public class BaseGUIElement : MonoBehaviour {
    private bool isAnimating;
    private bool isShow;
    public Color color = Color.white;
    public Color colorToSetup = Color.white;

    /// <summary>
    /// Fade amount, clamped to 0..1 in Update and copied into color.a and every cached renderer's
    /// alpha; its starting value sets the opacity before the first fade.
    /// </summary>
    public float visibleWeight;

    private bool isAnimatingUp;
    private bool disableEvents;

    private MeshRenderer[] meshRenderers;
    private BoxCollider[] colliders;

    public virtual void Show() {
        isAnimating = true;
        isAnimatingUp = true;
        isShow = true;
        disableEvents = false;
    }

    public void Hide() {
        isAnimating = true;
        isAnimatingUp = false;
        isShow = false;

        SetEventsDisabled(true);
    }

    public bool IsEventsDisabled() {
        return disableEvents;
    }

    public bool IsShow() {
        return isShow;
    }

    private void SetEventsDisabled(bool disabled) {
        disableEvents = disabled;
    }

    /// <summary>
    /// Unity support func
    /// </summary>
    public virtual void Awake() {
        isAnimating = false;
        meshRenderers = GetComponentsInChildren<MeshRenderer>();
        colliders = GetComponentsInChildren<BoxCollider>();

        if (gameObject != null) {
            // Switches on every child, so renderers and colliders saved inactive take part in
            // input and fading.
            gameObject.SetActiveRecursively(true);
        }
    }

    public virtual void Start() {
        meshRenderers = GetComponentsInChildren<MeshRenderer>();

        Color mycol = colorToSetup;
        foreach (MeshRenderer meshrenderer in meshRenderers) {
            // Only RGB is replaced, so whatever alpha the fade has written is kept.
            Color col = meshrenderer.material.color;
            col.r = mycol.r;
            col.g = mycol.g;
            col.b = mycol.b;
            meshrenderer.material.color = col;
        }
    }

    /// <summary>
    /// Unity support func
    /// </summary>
    public virtual void Update() {
        if (isAnimating) {
            if (isAnimatingUp) {
                // At 2 per second a fade from 0 to 1 takes 0.5 s; at 60 fps each frame adds about
                // 0.033.
                visibleWeight += Time.deltaTime*2;
            }
            else {
                visibleWeight -= Time.deltaTime*2;
            }

            // The end test runs before clamping, so an overshooting step such as 0.98 + 0.033 =
            // 1.013 still ends the animation and is then clamped to 1.
            if (visibleWeight >= 1 || visibleWeight <= 0) {
                isAnimating = false;
                if (isAnimatingUp) {
                    disableEvents = false;
                    SetEventsDisabled(false);
                }
                else {
                    disableEvents = true;
                    // Once deactivated, Update stops running; Show here only sets flags, so the
                    // object must be reactivated elsewhere for a fade up to play.
                    gameObject.SetActiveRecursively(false);

                    // after hiding dialog, clear memory.
                    if (visibleWeight <= 0) {
                        Resources.UnloadUnusedAssets();
                    }
                }
            }

            visibleWeight = Mathf.Clamp01(visibleWeight);
            color.a = visibleWeight;

            foreach (MeshRenderer meshrenderer in meshRenderers) {
                Color col = meshrenderer.material.color;
                col.a = visibleWeight;
                meshrenderer.material.color = col;
            }
        }
    }

    public void SetColor(Color color) {
        colorToSetup = color;
    }

    /// <summary>
    /// Toggles renderers and this object's own BoxCollider without touching fade state; with no
    /// cached renderers nothing changes.
    /// </summary>
    public void SetVisible(bool visible) {
        foreach (MeshRenderer mesh in meshRenderers) {
            mesh.renderer.enabled = visible;
            transform.GetComponent<BoxCollider>().enabled = visible;
        }
    }
}
