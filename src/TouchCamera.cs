using UnityEngine;

/// <summary>
/// On the main camera, enabled while the panels are minimized so the player can look over the
/// field: one finger drags the camera, two fingers pinch to zoom.
/// </summary>
public class TouchCamera : MonoBehaviour
{
    public float panSpeed = 0.02f;
    public float zoomSpeed = 0.1f;
    public float minFieldOfView = 20f;
    public float maxFieldOfView = 80f;
    private Camera cam;

    void Start()
    {
        cam = GetComponent<Camera>();
    }

    void Update()
    {
        if (Input.touchCount == 1)
        {
            Touch touch = Input.GetTouch(0);
            if (touch.phase == TouchPhase.Moved)
            {
                // The field follows the finger, so the camera moves the other way.
                transform.position -= new Vector3(touch.deltaPosition.x, 0, touch.deltaPosition.y) * panSpeed;
            }
        }
        else if (Input.touchCount == 2)
        {
            Touch touch0 = Input.GetTouch(0);
            Touch touch1 = Input.GetTouch(1);
            float onceki = Vector2.Distance(touch0.position - touch0.deltaPosition, touch1.position - touch1.deltaPosition);
            float simdi = Vector2.Distance(touch0.position, touch1.position);
            // Spreading the fingers zooms in.
            cam.fieldOfView = Mathf.Clamp(cam.fieldOfView - (simdi - onceki) * zoomSpeed, minFieldOfView, maxFieldOfView);
        }
    }
}
