/*
 * Every LateUpdate, fits this camera's viewport to the screen rectangle spanned by two scene
 * transforms as seen by sourceCamera, and disables this camera while topLeft is inactive.
 */
using UnityEngine;

[ExecuteInEditMode]
[RequireComponent(typeof(Camera)), AddComponentMenu("NGUI/UI/Viewport Camera")]
public class UIViewport : MonoBehaviour
{
    public Camera sourceCamera;
    public Transform topLeft;
    public Transform bottomRight;
    public float fullSize = 1f;

    private Camera mCam;

    void Start()
    {
        mCam = GetComponent<Camera>();
        // When no source camera is assigned, the main camera is used.
        if (sourceCamera == null) sourceCamera = Camera.main;
    }

    void LateUpdate()
    {
        if (topLeft != null && bottomRight != null)
        {
            if (topLeft.gameObject.activeInHierarchy)
            {
                Vector3 pLT = sourceCamera.WorldToScreenPoint(topLeft.position);
                Vector3 pRB = sourceCamera.WorldToScreenPoint(bottomRight.position);

                // Pixel positions are divided by the screen size to give viewport fractions. For
                // example, on a 1000x500 screen, pLT (100,400) and pRB (300,100) give x 0.1, y
                // 0.2, width 0.2 and height 0.6.
                Rect rect = new Rect(pLT.x / Screen.width, pRB.y / Screen.height, (pRB.x - pLT.x) / Screen.width, (pLT.y - pRB.y) / Screen.height);

                //将绝对坐标转绕为相对坐标

                float ratio = fullSize * rect.height;

                // With fullSize 1 and height 0.6, the orthographic size is 0.6. Values are
                // assigned only when they change.
                if (rect != mCam.rect)
                {
                    mCam.rect = rect;
                }

                if (mCam.orthographicSize != ratio)
                {
                    mCam.orthographicSize = ratio;
                }

                mCam.enabled = true;
            }
            else
            {
                mCam.enabled = false;
            }
        }
    }
}
