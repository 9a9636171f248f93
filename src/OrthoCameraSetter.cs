/*
 * Sets up an orthographic camera so the world maps one unit to one pixel of a fixed target
 * resolution, and publishes that resolution through a static property. It also runs in edit mode.
 */
using UnityEngine;

[ExecuteInEditMode]
public class OrthoCameraSetter : MonoBehaviour 
{    
    public int targetWidth = 1024;
    public int targetHeight = 768;

    private static Vector2 screenSize_;
    public static Vector2 screenSize { get { return screenSize_; } }

    private Camera camera;
    private Transform transform;

    void Start()
    {
        screenSize_ = new Vector2(targetWidth, targetHeight);
        Vector2 size = screenSize;

        camera = GetComponent<Camera>();
        camera.orthographic = true;
        camera.far = 10000f;
        // Half the target height, e.g. 768 gives 384, so the view is exactly 768 units tall.
        camera.orthographicSize = size.y / 2f;

        transform = base.transform;
        // Centres the camera, e.g. (512, 384) for 1024x768, so world origin is the view's
        // bottom-left corner.
        transform.position = new Vector3(size.x / 2f, size.y / 2f, -1500f);
    }
}
