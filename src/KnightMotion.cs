using UnityEngine;

/// <summary>
/// Runs the knight the way it faces and turns it at walls. Each frame it reads InputManager for
/// jumps (double and wall jumps too), slides, the sword and the shield. A "Hit" ends in a block, a
/// struck-down hazard, a pickup or death: the hitter gets HitResponse, and KnightAnimation and
/// KnightInventory get ReceivedHit and ActionSuccessful.
/// </summary>
public class KnightMotion : CheckpointBehavior
{
    public enum AttackType
    {
        None,
        ShieldUp,
        Sword
    }

    public enum MovementStyle
    {
        Run,
        Slide,
        WallSlide,
        Death,
        Victory,
        Failure
    }

    public enum SpeedType
    {
        Normal,
        SpeedUp,
        SpeedDown
    }

    public float runSpeed = 5.0f;
    public float jumpSpeed = 8.0f;
    public float doubleJumpSpeed = 7.0f;
    public float wallJumpSpeed = 8.0f;
    public float wallSlideSpeed = 2.0f;
    public float bounceSpeed = 12.0f;
    public float slideTime = 0.6f;
    public float swordTime = 0.35f;
    // Speed away from the hit (x) and up (y) on a deadly hit.
    public Vector2 knockback = new Vector2(3.0f, 8.0f);
    // How far below the feet and ahead of the front ground and walls are felt.
    public float probeDistance = 0.1f;
    // Seconds from a death to the restart at the last checkpoint.
    public float restartDelay = 2.0f;

    private KnightInventory inventory;
    private AttackType attack = AttackType.None;
    private MovementStyle style = MovementStyle.Run;
    private bool grounded;
    private bool doubleJumped;
    private bool bouncyDoubleJumped;
    private float speedMultiplier = 1.0f;
    private float slideEndTime;
    private float swordEndTime;

    public AttackType Attack
    {
        get { return attack; }
    }

    public MovementStyle Style
    {
        get { return style; }
    }

    public bool Grounded
    {
        get { return grounded; }
    }

    /// <summary>
    /// Set by a double jump, cleared on landing.
    /// </summary>
    public bool DoubleJumped
    {
        get { return doubleJumped; }
    }

    /// <summary>
    /// Set by a Bouncy hit, cleared on landing.
    /// </summary>
    public bool BouncyDoubleJumped
    {
        get { return bouncyDoubleJumped; }
    }

    /// <summary>
    /// A speed multiplier above 1 is SpeedUp, below 1 SpeedDown.
    /// </summary>
    public SpeedType CurrentSpeedType
    {
        get
        {
            if (speedMultiplier > 1.0f)
            {
                return SpeedType.SpeedUp;
            }
            return speedMultiplier < 1.0f ? SpeedType.SpeedDown : SpeedType.Normal;
        }
    }

    public void SetSpeedMultiplier(float multiplier)
    {
        speedMultiplier = multiplier;
    }

    void Awake()
    {
        inventory = GetComponent<KnightInventory>();
    }

    /// <summary>
    /// Runs once the knight is first enabled (after any intro), so the wind-down and the level's
    /// music start with the run.
    /// </summary>
    void Start()
    {
        // The touch and key reader feeds InputManager; this makes sure one runs.
        Singleton<TouchInput>.Instance.enabled = true;
        inventory.BeginLifeCountdown();
        Singleton<MusicController>.Instance.StartMusic();
    }

    void Update()
    {
        Bounds bounds = collider.bounds;
        Vector3 velocity = rigidbody.velocity;
        float facing = transform.right.x < 0.0f ? -1.0f : 1.0f;

        Vector3 feet = new Vector3(bounds.center.x, bounds.min.y - 0.01f, bounds.center.z);
        grounded = velocity.y <= 0.01f && Physics.Raycast(feet, Vector3.down, probeDistance);
        if (grounded)
        {
            doubleJumped = false;
            bouncyDoubleJumped = false;
        }

        if (style == MovementStyle.Death)
        {
            // A dead knight stops once it lies on the ground.
            if (grounded)
            {
                velocity.x = 0.0f;
                rigidbody.velocity = velocity;
            }
            return;
        }

        Vector3 front = new Vector3(facing > 0.0f ? bounds.max.x + 0.01f : bounds.min.x - 0.01f, bounds.center.y, bounds.center.z);
        bool wallAhead = Physics.Raycast(front, new Vector3(facing, 0.0f, 0.0f), probeDistance);
        InputManager input = Singleton<InputManager>.Instance;

        // A jump press is used up even when no jump is possible, so it never waits for a landing.
        if (input.GetTriggered(InputManager.KeyType.Button1))
        {
            input.EatTriggered(InputManager.KeyType.Button1);
            if (grounded && inventory.JumpAllowed)
            {
                velocity.y = jumpSpeed;
                grounded = false;
            }
            else if (style == MovementStyle.WallSlide && inventory.WallJumpAllowed)
            {
                facing = Turn(facing);
                velocity.y = wallJumpSpeed;
                wallAhead = false;
            }
            else if (!grounded && !doubleJumped && inventory.DoubleJumpAllowed)
            {
                velocity.y = doubleJumpSpeed;
                doubleJumped = true;
            }
        }

        if (input.GetTriggered(InputManager.KeyType.Button2))
        {
            input.EatTriggered(InputManager.KeyType.Button2);
            if (inventory.AttackAllowed)
            {
                swordEndTime = Time.time + swordTime;
            }
        }
        if (input.GetTriggered(InputManager.KeyType.Down))
        {
            input.EatTriggered(InputManager.KeyType.Down);
            if (inventory.SlideAllowed)
            {
                slideEndTime = Time.time + slideTime;
            }
        }

        // The sword swings for swordTime; the shield is up while its key is held.
        if (Time.time < swordEndTime)
        {
            attack = AttackType.Sword;
        }
        else if (inventory.ShieldAllowed && input.GetPressed(InputManager.KeyType.Up))
        {
            attack = AttackType.ShieldUp;
        }
        else
        {
            attack = AttackType.None;
        }

        if (Time.time < slideEndTime)
        {
            style = MovementStyle.Slide;
        }
        else if (!grounded && wallAhead && velocity.y < 0.0f)
        {
            style = MovementStyle.WallSlide;
        }
        else
        {
            style = MovementStyle.Run;
        }

        if (style == MovementStyle.WallSlide)
        {
            velocity.y = Mathf.Max(velocity.y, -wallSlideSpeed);
        }
        else if (grounded && wallAhead)
        {
            facing = Turn(facing);
        }

        velocity.x = facing * runSpeed * speedMultiplier;
        rigidbody.velocity = velocity;
    }

    /// <summary>
    /// Sent by HitObject for what the knight touches, and by KnightInventory when its time runs out.
    /// The sword strikes down enemies and breakables, the shield blocks what is shield-blockable;
    /// HitResponse tells the hitter whether the knight took the hit.
    /// </summary>
    void Hit(HitRecord record)
    {
        HitRecord.HitType type = record.Type;
        bool alive = style != MovementStyle.Death;
        bool hazard = true;
        bool overcome = false;
        bool deadly = false;
        // Knocked back away from the way it faces, unless the death says otherwise.
        Vector3 deathVelocity = new Vector3(-transform.right.x * knockback.x, knockback.y, 0.0f);

        switch (type)
        {
            case HitRecord.HitType.Default:
            case HitRecord.HitType.Enemy:
                overcome = attack == AttackType.Sword;
                deadly = !overcome && !TakenByWearable();
                break;
            case HitRecord.HitType.ShieldBlockable:
            case HitRecord.HitType.ShieldBlockableFire:
            case HitRecord.HitType.ShieldBlockableArrow:
                overcome = attack == AttackType.ShieldUp;
                deadly = !overcome && !TakenByWearable();
                break;
            case HitRecord.HitType.Breakable:
                overcome = attack == AttackType.Sword;
                break;
            case HitRecord.HitType.KillInstantly:
                deadly = true;
                break;
            case HitRecord.HitType.PitKeepFalling:
                deadly = true;
                deathVelocity = new Vector3(0.0f, rigidbody.velocity.y, 0.0f);
                break;
            case HitRecord.HitType.Pit:
            case HitRecord.HitType.Water:
            case HitRecord.HitType.TimeOver:
            case HitRecord.HitType.Rain:
            case HitRecord.HitType.Lava:
                deadly = true;
                deathVelocity = Vector3.zero;
                break;
            case HitRecord.HitType.Bouncy:
                hazard = false;
                if (alive)
                {
                    rigidbody.velocity = new Vector3(rigidbody.velocity.x, bounceSpeed, 0.0f);
                    bouncyDoubleJumped = true;
                }
                break;
            case HitRecord.HitType.DisconnectCamera:
                hazard = false;
                SetCameraFollow(false);
                break;
            default:
                // Pickups and the rest: the knight takes them unharmed.
                hazard = false;
                break;
        }

        if (alive && overcome)
        {
            SendMessage("ActionSuccessful", record.Other.transform.position);
        }
        if (alive && deadly)
        {
            Die(deathVelocity, type == HitRecord.HitType.TimeOver);
        }
        record.Other.SendMessage("HitResponse", hazard && !overcome, SendMessageOptions.DontRequireReceiver);
        SendMessage("ReceivedHit", type);
    }

    /// <summary>
    /// The HUD shows the death; fromTime when the wind-down ran out. Outside the arena, whose
    /// continue dialog decides, the run goes on from the last checkpoint restartDelay later.
    /// </summary>
    private void Die(Vector3 velocity, bool fromTime)
    {
        style = MovementStyle.Death;
        attack = AttackType.None;
        slideEndTime = 0.0f;
        swordEndTime = 0.0f;
        inventory.StopLifeCountdown();
        rigidbody.velocity = velocity;
        if (Singleton<HUDManager>.Exists)
        {
            Singleton<HUDManager>.Instance.Died(fromTime);
        }
        if (!Singleton<TournamentManager>.Instance.TournamentActive)
        {
            Invoke("Restart", restartDelay);
        }
    }

    private void Restart()
    {
        // A run restarted meanwhile (from the pause screen) has no death left to restart from.
        if (style == MovementStyle.Death)
        {
            Singleton<GameFlowController>.Instance.TriggerRestart();
        }
    }

    /// <summary>
    /// A worn ItemTakeHitWearable takes one hit for the knight until the level select clears
    /// useover.
    /// </summary>
    private bool TakenByWearable()
    {
        if (ItemTakeHitWearable.useover || GetComponentInChildren<ItemTakeHitWearable>() == null)
        {
            return false;
        }
        ItemTakeHitWearable.useover = true;
        return true;
    }

    private float Turn(float facing)
    {
        transform.rotation = Quaternion.AngleAxis(facing > 0.0f ? 180.0f : 0.0f, Vector3.up);
        return -facing;
    }

    private void SetCameraFollow(bool follow)
    {
        GameObject cameraObject = GameObject.FindWithTag("MainCamera");
        FollowCameraScript followCam = cameraObject ? cameraObject.GetComponent<FollowCameraScript>() : null;
        if (followCam)
        {
            followCam.enabled = follow;
            if (follow)
            {
                followCam.Reset();
            }
        }
    }

    public override void SaveState()
    {
        // CheckpointAware keeps the position and facing; everything else starts afresh on restore.
    }

    /// <summary>
    /// Back at the checkpoint the knight runs again, its wind-down restarts and the camera follows.
    /// </summary>
    public override void RestoreState()
    {
        style = MovementStyle.Run;
        attack = AttackType.None;
        doubleJumped = false;
        bouncyDoubleJumped = false;
        slideEndTime = 0.0f;
        swordEndTime = 0.0f;
        rigidbody.velocity = Vector3.zero;
        inventory.BeginLifeCountdown();
        SetCameraFollow(true);
    }
}
