/*
 * Turns touches and mouse callbacks on this object's collider into MOUSE_* events raised through
 * OnCollider, collapsing repeats. Each frame, Update raycasts every touch from the main camera and
 * maps the touch phase to an event. The OnMouse* callbacks feed the same SendEvent, which drops
 * NONE and any event equal to the previous one.
 */
using UnityEngine;

public class ColliderEvents : MonoBehaviour
{    
    public enum Events { MOUSE_OVER, MOUSE_DOWN, MOUSE_UP, MOUSE_EXIT, NONE}
    public delegate void ColliderHandler(ColliderEvents o, Events e);
    public event ColliderHandler OnCollider;
    
    /// <summary>
    /// Last event raised; SendEvent compares against it, so a held touch raises MOUSE_OVER once
    /// rather than every frame.
    /// </summary>
    private Events lastEvent = Events.NONE;

    void Update()
    {
        Events e = Events.NONE;

        // With several touches, the last one in the loop decides e; a touch that hits another
        // object yields MOUSE_EXIT.
        for (int i = 0; i < Input.touchCount; i++)
        {
            Touch t = Input.GetTouch(i);

            // http://answers.unity3d.com/questions/665580/ontouch-for-collision-with-box-collider-hit-and-rece.html

            Ray ray = Camera.main.ScreenPointToRay(t.position);
            RaycastHit hit;
            // Rays reach at most 512 units; hits farther away count as misses.
            bool isCollider = Physics.Raycast(ray, out hit, 512);
            if (isCollider && hit.transform == transform)
            {
                switch (t.phase)
                {
                    case TouchPhase.Began:
                        e = Events.MOUSE_DOWN;
                        break;
                    case TouchPhase.Moved:
                    case TouchPhase.Stationary:
                        e = Events.MOUSE_OVER;
                        break;
                    case TouchPhase.Canceled:
                        e = Events.MOUSE_EXIT;
                        break;
                    case TouchPhase.Ended:
                        e = Events.MOUSE_UP;
                        break;
                }
            }
            else
            {
                e = Events.MOUSE_EXIT;
            }
        }

        SendEvent(e);
    }
    
    private void OnMouseOver() {  SendEvent(Events.MOUSE_OVER); }
    private void OnMouseDown() { SendEvent(Events.MOUSE_DOWN); }
    /// <summary>
    /// A release that comes after the pointer has already exited raises nothing.
    /// </summary>
    private void OnMouseUp() { if (lastEvent != Events.MOUSE_EXIT) SendEvent(Events.MOUSE_UP); }
    private void OnMouseExit() { SendEvent(Events.MOUSE_EXIT); }

    private void SendEvent(Events e)
    {
        if (e == Events.NONE || e == lastEvent) return;

        if (OnCollider != null)
        {
            OnCollider(this, e);
        }

        lastEvent = e;
    }
}
