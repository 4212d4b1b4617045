using UnityEngine;

public class DROPABLE_RecalculateCameraMatrixForAndroidScreenAutorotate : MonoBehaviour
{
    Matrix4x4 matrix = new   Matrix4x4();

    private Camera cam;
    private ScreenOrientation lastScreenOrientation;

    void Start()
    {
        cam = GetComponent<Camera>();
        RecalculateMatrix();
        lastScreenOrientation = Screen.orientation;
    }
    
    
    private bool startCheckingCorectResolutionAndOrientation;

    void FixedUpdate()
    {
        // first catch a moment when the screen orientation have been changed
        if (lastScreenOrientation != Screen.orientation)
        {
            startCheckingCorectResolutionAndOrientation = true;
            lastScreenOrientation = Screen.orientation;
            RecalculateMatrix();
        }

        // we need to wait until the OS ready to recalculate matrix because 
        // in many cases OS set actual screen orientation and resolution with delay
        // we should wait until the os finish orientation and resolution reinitialization
        if (startCheckingCorectResolutionAndOrientation)
        {
            // Recalculates only once width and height match the new orientation, because the OS
            // may report the new size after a delay.
            if (Screen.orientation == ScreenOrientation.LandscapeLeft || Screen.orientation == ScreenOrientation.LandscapeRight)
            {
                if (Screen.width > Screen.height)
                {
                    RecalculateMatrix();
                    startCheckingCorectResolutionAndOrientation = false;
                }
            }
            else if (Screen.orientation == ScreenOrientation.Portrait || Screen.orientation == ScreenOrientation.PortraitUpsideDown)
            {
                if (Screen.width < Screen.height)
                {
                    RecalculateMatrix();
                    startCheckingCorectResolutionAndOrientation = false;
                }
            }
        }
    }
    
    /// <summary>
    /// Builds a perspective matrix whose field of view always applies to the shorter screen side.
    /// </summary>
    private void RecalculateMatrix()
    {
        // Recalculate proj. matrix
        float aspect, cotangent, scaleX, scaleY, deltaZ;
        if (Screen.height < Screen.width)
        {
            aspect = (float)Screen.height / Screen.width;
            // Cotangent of half the FOV; e.g. FOV 60 gives about 1.732.
            cotangent = Mathf.Cos(Mathf.PI / 180 * (cam.fieldOfView / 2)) / Mathf.Sin(Mathf.PI / 180 * (cam.fieldOfView / 2));
            
            // Landscape: X is scaled by height/width, e.g. 1.732 * 0.5625 = 0.974 at 16:9.
            scaleX = aspect * cotangent;
            scaleY = cotangent;
        }
        else
        {
            aspect = (float)Screen.width / Screen.height;
            cotangent = Mathf.Cos(Mathf.PI / 180 * (cam.fieldOfView / 2)) / Mathf.Sin(Mathf.PI / 180 * (cam.fieldOfView / 2));
            
            scaleX = cotangent;
            scaleY = aspect * cotangent;
        }
        deltaZ = cam.farClipPlane - cam.nearClipPlane;
        
        var m = Matrix4x4.zero;
        
        m[0, 0] = scaleX;
        m[1, 1] = scaleY;
        // These are the standard OpenGL-style depth terms for the near and far planes.
        m[2, 2] = -(cam.farClipPlane + cam.nearClipPlane) / deltaZ;
        m[2, 3] = -(2 * cam.farClipPlane * cam.nearClipPlane) / deltaZ;
        // Copies -z into w so that the perspective divide takes place.
        m[3, 2] = -1;
        matrix = m;
        
        cam.projectionMatrix = matrix;
    }
}
