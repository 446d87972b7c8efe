using UnityEngine;

/// <summary>
/// Keeps the main camera on the player at the offset it was placed with, inside ScrollBounds: x
/// at once, y eased (at once in shaft mode). A magnet point eases it there instead, and a shake
/// jitters it for a while.
/// </summary>
public class FollowCameraScript : MonoBehaviour
{
    public float followSpeed = 4.0f;

    private Transform target;
    private Vector3 offset;
    private Vector3 basePosition;
    // ±10000 is unbounded; CameraBlockRegion reopens a side to that.
    private Rect scrollBounds = new Rect(-10000, -10000, 20000, 20000);
    private Vector3 magnetPoint;
    private bool shaftMode;
    private float shakeMagnitude;
    private float shakeEndTime;

    /// <summary>
    /// The object tagged Player.
    /// </summary>
    public Transform FollowTarget
    {
        get
        {
            if (target == null)
            {
                GameObject player = GameObject.FindWithTag("Player");
                if (player)
                {
                    target = player.transform;
                }
            }
            return target;
        }
    }

    public Rect ScrollBounds
    {
        get { return scrollBounds; }
        set { scrollBounds = value; }
    }

    public void SetShake(float magnitude, float duration)
    {
        shakeMagnitude = magnitude;
        shakeEndTime = Time.time + duration;
    }

    /// <summary>
    /// Vector3.zero lets go of the magnet.
    /// </summary>
    public void SetMagnetPoint(Vector3 point)
    {
        magnetPoint = point;
    }

    public void SetShaftMode(bool on)
    {
        shaftMode = on;
    }

    /// <summary>
    /// Snaps onto the target at once and ends any shake.
    /// </summary>
    public void Reset()
    {
        shakeEndTime = 0.0f;
        basePosition = Bounded(Desired());
        transform.position = basePosition;
    }

    void Awake()
    {
        basePosition = transform.position;
        if (FollowTarget)
        {
            offset = transform.position - FollowTarget.position;
        }
    }

    /// <summary>
    /// A level whose camera has an intro motion opens with it.
    /// </summary>
    void Start()
    {
        IntroCameraMotion intro = GetComponent<IntroCameraMotion>();
        if (intro)
        {
            intro.Setup();
            intro.Play();
        }
    }

    void LateUpdate()
    {
        if (!FollowTarget)
        {
            return;
        }
        Vector3 desired = Desired();
        float ease = followSpeed * Time.deltaTime;
        basePosition.x = magnetPoint != Vector3.zero ? Mathf.Lerp(basePosition.x, desired.x, ease) : desired.x;
        basePosition.y = shaftMode ? desired.y : Mathf.Lerp(basePosition.y, desired.y, ease);
        basePosition.z = desired.z;
        basePosition = Bounded(basePosition);

        Vector3 shake = Vector3.zero;
        if (Time.time < shakeEndTime)
        {
            shake = Random.insideUnitSphere * shakeMagnitude;
            shake.z = 0.0f;
        }
        transform.position = basePosition + shake;
    }

    private Vector3 Desired()
    {
        Vector3 desired = FollowTarget.position + offset;
        if (magnetPoint != Vector3.zero)
        {
            desired.x = magnetPoint.x;
            desired.y = magnetPoint.y;
        }
        return desired;
    }

    private Vector3 Bounded(Vector3 position)
    {
        position.x = Mathf.Clamp(position.x, scrollBounds.xMin, scrollBounds.xMax);
        position.y = Mathf.Clamp(position.y, scrollBounds.yMin, scrollBounds.yMax);
        return position;
    }
}
