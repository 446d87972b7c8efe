using UnityEngine;

/// <summary>
/// A one-finger drag pans the camera. Zoom is applied through orthographic size. Position stays
/// inside extents that are recomputed every frame.
/// </summary>
public class CameraDrag : MonoBehaviour
{
    //
    // Editor Variables
    //
    public Camera       viewCamera;
    public Vector3      m_maxDistance;
    public float        m_maxZoomLevel;

    //
    // Private variables
    //
    private float       m_zoomLevel = 1.0f;
    private Vector3     m_maxExtent;
    private Vector3     m_minExtent;

    private Vector3     m_currentPosition;
    private Vector3     m_startPosition;

    private Vector3     m_gestureStartPosition;
    private float       m_gestureStartZoomLevel;
    
    private float       m_cameraDistance;
    private float       m_maxSpeed;
    private float       m_cameraSize;

    private TouchInput.TouchRecord  m_pinchFinger1;
    private TouchInput.TouchRecord  m_pinchFinger2;

    //
    // Public access methods
    //
    public float ZoomLevel {
        get { return m_zoomLevel; }
    }

    /// <summary>
    /// Clamped to the extents of the current zoom level.
    /// </summary>
    public void MoveTo(Vector3 newPosition) {
        m_currentPosition = MathfxExt.ClampVector(newPosition, m_minExtent, m_maxExtent);
        transform.position = m_currentPosition;
    }

    //
    // Monobehaviour Methods
    //    
    void Start() {
        m_currentPosition = transform.position;
        m_startPosition = transform.position;

        // The screen point (pixelWidth, pixelHeight) is the top-right pixel. Its depth is the z
        // distance from the view camera to this object. Taken from the view's centre at that depth,
        // it is the half size of the view, wherever the camera stands.
        Vector3 halfViewSize = viewCamera.ScreenToWorldPoint(new Vector3(viewCamera.pixelWidth, viewCamera.pixelHeight, (transform.position.z - viewCamera.transform.position.z))) - viewCamera.ScreenToWorldPoint(new Vector3(viewCamera.pixelWidth / 2f, viewCamera.pixelHeight / 2f, (transform.position.z - viewCamera.transform.position.z)));

        // Example: start (0,0), maxDistance (10,5), half size (4,3) gives max (6,2) and min (-6,-2).
        m_maxExtent = m_startPosition + m_maxDistance - halfViewSize;
        m_minExtent = m_startPosition - m_maxDistance + halfViewSize;

        m_cameraSize = viewCamera.orthographicSize;
    }

    void Update() {
        // While a dialog or tutorial is up, gesture state is dropped so the next touch starts a
        // fresh gesture, and the UI input a tracked finger turned off is on again for the dialog.
        // The position is not reapplied on those frames.
        if (Singleton<WindowManager>.Instance.AnyDialogShowing() || TutorialGameObject.Instance.m_IsTutorialOn) {
            if (m_pinchFinger1 != null) {
                Singleton<UIManager>.Instance.EnableInput();
            }
            m_pinchFinger1 = null;
            m_pinchFinger2 = null;
            m_gestureStartPosition = Vector3.zero;
            m_gestureStartZoomLevel = 0.0f;
        } else {
            TouchInput touchInput = Singleton<TouchInput>.Instance;

            if (touchInput) {
                int touchCount = touchInput.TouchCount();

                // Pick 2 fingers we'll treat as pinch fingers. If one of the recorded
                // pinch fingers turns out to be no longer pressed, pick two again. This
                // avoids issues if the player keeps one finger down for all of the gesture
                // while using the other to scale the level.
                if (m_pinchFinger1 == null || m_pinchFinger2 == null || !TouchInput.TouchPressed(m_pinchFinger1) || !TouchInput.TouchPressed(m_pinchFinger2)) {
                    m_pinchFinger1 = null;
                    m_pinchFinger2 = null;

                    for (int touchIndex = 0; touchIndex < touchCount; ++touchIndex) {
                        TouchInput.TouchRecord touch = touchInput.GetTouch(touchIndex);
                    
                        // The first pass prefers touches that are actually moving.
                        if (TouchInput.TouchPressed(touch) && touch.phase == TouchPhase.Moved) {
                            if (m_pinchFinger1 == null) {
                                m_pinchFinger1 = touch;
                            } else if (m_pinchFinger2 == null) {
                                m_pinchFinger2 = touch;
                                break;          // We have our fingers, no need to continue looping
                            }
                        }
                    }

                    // Didn't find two fingers moving around, so pick ones that are simply down
                    if (m_pinchFinger2 == null && touchCount > 1) {
                        for (int touchIndex = 0; touchIndex < touchCount; ++touchIndex) {
                            TouchInput.TouchRecord touch = touchInput.GetTouch(touchIndex);

                            if (TouchInput.TouchPressed(touch) && touch != m_pinchFinger1) {
                                m_pinchFinger2 = touch;
                                break;          // We have our fingers, no need to continue looping
                            }
                        }
                    }
                }

                if (m_pinchFinger1 != null) {
                    // Remember the start of the gesture
                    if (m_gestureStartPosition.sqrMagnitude == 0.0f) {
                        m_gestureStartPosition = m_currentPosition;
                        m_gestureStartZoomLevel = m_zoomLevel;
                    }

                    // UI input stays off while any finger is tracked. It is turned back on when
                    // every touch has lifted or a dialog or tutorial comes up.
                    Singleton<UIManager>.Instance.DisableInput(); 
                } else if (touchCount == 0) {
                    // Remember the start of the gesture
                    m_gestureStartPosition = Vector3.zero;
                    m_gestureStartZoomLevel = 0.0f;
                
                    Singleton<UIManager>.Instance.EnableInput(); 
                }

                // A single tracked finger drags; two tracked fingers pinch to zoom.
                if (m_pinchFinger1 != null && m_pinchFinger2 == null) {
                    DragCamera(m_pinchFinger1);
                } else if (m_pinchFinger1 != null && m_pinchFinger2 != null) {
                    ScaleCamera(m_pinchFinger1, m_pinchFinger2);
                }
            }

            // Runs every frame, so extents and clamping always follow the current zoom.
            UpdateZoom();

            // Apply the camera position after any pinch updates.
            transform.position = m_currentPosition;
        }
    }

    private void DragCamera(TouchInput.TouchRecord touch) {
            // The delta is measured from the touch's start, not from the last frame. It is added
            // to the gesture's start position. Example: finger moved from world x 2 to 5, so the
            // camera sits 3 right of where the gesture began.
            Vector3 originalTouchWorldPosition = viewCamera.ScreenToWorldPoint(touch.startPosition);
            Vector3 currentTouchWorldPosition = viewCamera.ScreenToWorldPoint(touch.position);

            Vector3 delta = currentTouchWorldPosition - originalTouchWorldPosition;
            m_currentPosition = MathfxExt.ClampVector(m_gestureStartPosition + delta, m_minExtent, m_maxExtent);
    }

    private void ScaleCamera(TouchInput.TouchRecord touch1, TouchInput.TouchRecord touch2) {
        Vector2 current1 = viewCamera.ScreenToWorldPoint(touch1.position);
        Vector2 current2 = viewCamera.ScreenToWorldPoint(touch2.position);

        Vector2 original1 = viewCamera.ScreenToWorldPoint(touch1.startPosition);
        Vector2 original2 = viewCamera.ScreenToWorldPoint(touch2.startPosition);

        float currentDelta = (current1 - current2).magnitude;
        float originalDelta = (original1 - original2).magnitude;

        float scale = currentDelta / originalDelta;

        if (!Mathf.Approximately(scale, 1.0f)) {
            // Calculated a new direction from the original position, then 
            //  multiply it by the inverse of the scale to take us away or closer.
            Vector2 originalCenter = (original1 + original2) / 2.0f;
            Vector2 currentCenter = (current1 + current2) / 2.0f;

            Vector3 delta = (Vector3)(currentCenter - originalCenter);

            Vector3 proposedPosition = m_gestureStartPosition + delta ;
            m_currentPosition = MathfxExt.ClampVector(proposedPosition, m_minExtent, m_maxExtent);
        }

        m_zoomLevel = Mathf.Clamp(m_gestureStartZoomLevel * (1 / scale), 1, m_maxZoomLevel);
    }

    private void UpdateZoom() { 
        // Zoom 1 keeps the starting orthographic size. Zoom 2 doubles the visible height.
        viewCamera.orthographicSize = m_cameraSize * m_zoomLevel;

        Vector3 halfViewSize = viewCamera.ScreenToWorldPoint(new Vector3(viewCamera.pixelWidth, viewCamera.pixelHeight, (transform.position.z - viewCamera.transform.position.z))) - viewCamera.ScreenToWorldPoint(new Vector3(viewCamera.pixelWidth / 2f, viewCamera.pixelHeight / 2f, (transform.position.z - viewCamera.transform.position.z)));

        m_maxExtent = m_startPosition + m_maxDistance - halfViewSize;
        m_minExtent = m_startPosition - m_maxDistance + halfViewSize;

        m_currentPosition = MathfxExt.ClampVector(m_currentPosition, m_minExtent, m_maxExtent);
    }
}
