/*
 * Turns the movement state reported by a KnightMotion component on the same object into animation
 * clips, sounds and particle effects. Each Update reads motion's attack, movement style, speed
 * type and grounded flag, then runs one per-state method. That method may call SetState, which
 * stops sounds tied to the outgoing state, updates weapon and shield visibility, cross-fades the
 * new clip and stamps the entry time. Ground effects, the bouncy trail, blinking, landing overlays
 * and the low-life sweat effect are then updated, and LateUpdate spins the wind-up key through a
 * forward/paused/reverse cycle that ActionSuccessful and ReceivedHit start. Start must run first,
 * since it registers the clips, caches the sibling components and captures the base emission rates
 * that ResetState and the effect code rely on; RestoreState reuses ResetState when a checkpoint is
 * reloaded.
 */
using System;
using System.Collections;
using UnityEngine;

public class KnightAnimation : CheckpointBehavior
{
    public Animation knightAnim;
    public Transform key;
    public Collider mainCollider;
    /// <summary>
    /// The next blink is scheduled blinkFrequency seconds ahead plus a random share of
    /// blinkVariance, so values 3 and 2 give a gap anywhere from 3 to 5 seconds.
    /// </summary>
    public float blinkFrequency;
    public float blinkVariance;
    /// <summary>
    /// Each entry is registered in Start under its clip's name, and Play, PlayImmediate, Stop and
    /// PlaySound look clips up by that name. Every name used in this class (idle, run, jump, blink,
    /// landHard and so on) must be present, or the lookup yields null and reading its settings
    /// throws.
    /// </summary>
    public AnimationData[] animations;

    // Effects
    public ParticleEmitter gearEffect;
    public ParticleSystem wallSlideEffect;
    public GameObject landingEffect;
    public ParticleSystem groundPoofEffect;
    public GameObject swordTrailEffect;
    public ParticleSystem sweatEffect;
    public ParticleSystem iceRunEffect;
    public ParticleSystem iceRunEffect2;
    public ParticleSystem grassRunEffect;
    public GameObject hitEffect;
    public Light hitLight;
    /// <summary>
    /// Seconds the hit light stays active after a sword hit; Update switches it off once Time.time
    /// passes hitLightTime.
    /// </summary>
    public float hitLightDuration;
    public TrailRenderer bouncyTrail;
    /// <summary>
    /// Rate passed to Mathf.Lerp each frame while the bouncy trail shrinks after a bounce.
    /// </summary>
    public float trailOffSpeed;
    public GameObject takeHitEffect;
    public GameObject timeOverEffect;
    public GameObject rainDeathEffect;
    public GameObject lavaDeathEffect;

    /// <summary>
    /// Degrees per second the key turns while in the Forward state; keyWindSpeed replaces it during
    /// each Reverse burst, and the sign of each speed sets the spin direction.
    /// </summary>
    public float keyUnwindSpeed;
    public float keyWindSpeed;
    /// <summary>
    /// Seconds the key rests between two winding bursts (Paused state); keyWindTime is the length
    /// of each Reverse burst.
    /// </summary>
    public float keyWindPauseTime;
    public float keyWindTime;
    /// <summary>
    /// Upper limit for keyWindPhase: a key pickup sets the phase straight to this value, and each
    /// successful action adds keyWindCyclesPerAction without going past it.
    /// </summary>
    public int keyWindCyclesPerKeyPowerup;
    public int keyWindCyclesPerAction;
    /// <summary>
    /// Compared with the most negative vertical velocity seen during AirDown; a fall faster than
    /// this (a more negative value) lands with landHard, otherwise with landSoft.
    /// </summary>
    public float hardLandingVelocity;
    /// <summary>
    /// Blend length used to fade a landing overlay to zero weight once its clip length has passed.
    /// </summary>
    public float overlayFadeOutTime;

    /// <summary>
    /// When false, Idle and Ready switch to Run on their first update even if the knight is
    /// standing still.
    /// </summary>
    public bool allowIdleWhenStopped = true;

    // Audio
    public AudioMixer audioMixer;
    /// <summary>
    /// Seconds after entering DeathAir before the knockback clip's sound is played.
    /// </summary>
    public float hitSoundDelay;
    /// <summary>
    /// Chance from 0 to 1 that a jump or double jump plays a grunt, compared against Random.value.
    /// </summary>
    public float jumpSoundFrequency;

    // Sounds
    public AudioSet specialHitSoundSet;
    public AudioSet waterDeathSoundSet;
    public AudioSet pitDeathSoundSet;
    public AudioSet pitDeathFallSoundSet;
    public AudioSet collectKeySoundSet;
    public AudioSet smallWindupSoundSet;
    public AudioSet footstepSoundsSet;
    /// <summary>
    /// Extra gap added after each footstep clip at normal speed only.
    /// </summary>
    public float footstepDelay;
    public AudioSet jumpGruntsSet;
    public AudioSet timeUpDeathSoundSet;
    public AudioSet takeHitSoundSet;
    /// <summary>
    /// The wall-slide sound starts once vertical velocity drops below this value; the default of -1
    /// needs a downward speed above 1 unit per second.
    /// </summary>
    public float wallSlideSoundSpeed = -1.0f;

    /// <summary>
    /// Cast straight to the animation layer index in Start, so a clip on Overlay plays above Attack
    /// and Base clips.
    /// </summary>
    public enum Layer
    {
        Base = 0,
        Attack = 1,
        Overlay = 3
    }

    /// <summary>
    /// Both sibling components are fetched in Start; nearly every method here uses them without a
    /// null check.
    /// </summary>
    private KnightMotion motion;
    private KnightInventory inventory;

    // FSM
    private State currentState;

    /// <summary>
    /// Attack seen on the previous frame; Update compares it with motion.Attack so SetAttack runs
    /// only when the attack changes.
    /// </summary>
    private KnightMotion.AttackType lastAttack;
    private float nextBlinkTime;
    private float hitLightTime;
    private bool doubleJumped;
    private bool bouncyDoubleJumped;
    /// <summary>
    /// transform.right.x from the previous frame; a different value this frame means the knight
    /// turned, which several states use to restart or swap their clip.
    /// </summary>
    private float lastX;
    /// <summary>
    /// Time.time when SetState last ran, used by StateDeathAir to delay its sound.
    /// </summary>
    private float stateTime;
    private float nextFootstepTime;
    /// <summary>
    /// Accumulated key angle in degrees, kept in the range 0 to 360 by Mathf.Repeat.
    /// </summary>
    private float lastKeyRotation;
    private Quaternion initialKeyRot;
    private KeyState keyState;
    private float keyStateTime;
    /// <summary>
    /// Number of winding bursts left before the key returns to Forward; LateUpdate counts it down
    /// once per burst.
    /// </summary>
    private int keyWindPhase;
    /// <summary>
    /// Most negative vertical velocity during the current AirDown; SetState sets it back to 0 on
    /// each state change.
    /// </summary>
    private float fallVelocity;
    /// <summary>
    /// Time.time at which the landing overlay should fade out; 0 means no fade is pending.
    /// </summary>
    private float landFadeOutTime;
    private bool wallSlideSoundStarted;
    private bool stateSoundPlayed;
    private bool hitSpecialKillRegion;
    /// <summary>
    /// Base emission rates captured in Start, so effects can be switched off by setting their rate
    /// to 0 and switched back on to the authored rate.
    /// </summary>
    private float wallSlideEmissionRate;
    private float groundPoofEmissionRate;
    /// <summary>
    /// Authored trail length, restored each frame while bouncing.
    /// </summary>
    private float bouncyTrailTime;
    private float iceRunEmissionRate;
    private float iceRun2EmissionRate;
    private float grassRunEmissionRate;
    /// <summary>
    /// Tracks whether this component paused the mixer, so Pause and Resume are each sent once per
    /// pause rather than every frame.
    /// </summary>
    private bool pausedAudio;
    private GameFlowController gameFlowController;
    /// <summary>
    /// Set by ReceivedHit and read by Update when motion reports death, to pick the matching death
    /// state; ResetState clears them.
    /// </summary>
    private bool killedByTimeOver;
    private bool killedByRain;
    private bool killedByLava;

    /// <summary>
    /// Maps clip name to its AnimationData; filled in Start.
    /// </summary>
    private Hashtable animationLookup = new Hashtable();
    [System.Serializable]
    public class AnimationData
    {
        public AnimationClip animation;
        public Layer layer;
        /// <summary>
        /// Used as the cross-fade length in seconds by Play; PlayImmediate ignores it.
        /// </summary>
        public float fadeInSpeed = .3f;
        public AnimationBlendMode blendMode;
        /// <summary>
        /// When non-empty, the clip animates only these transforms (and their children if
        /// blendRecursive is true), so it can layer over another clip; when empty it drives the
        /// whole rig.
        /// </summary>
        public Transform[] partialBlendingRoots;
        public bool blendRecursive = true;
        public AudioSet soundSet;
        /// <summary>
        /// Looping sounds go through the audio mixer, so the mixer Stop calls in SetState and
        /// ResetState can end them; one-shot sounds play directly from the set.
        /// </summary>
        public bool soundLoops;
        /// <summary>
        /// When false, the clip's sound plays only through an explicit PlaySound call, as wallSlide
        /// and knockback do after a condition is met.
        /// </summary>
        public bool autoPlaySound = true;
    }

    public void SetIdle()
    {
        this.SetState(State.Idle);
    }

    /// <summary>
    /// Returns the knight to the Ready state with every effect, sound, flag and key counter
    /// cleared; called from Start and from RestoreState.
    /// </summary>
    private void ResetState()
    {
        // Runs SetState first, so it stops any wall-slide or slide loop, and runs before
        // lastAttack is cleared, so weapon visibility is decided with the old attack.
        this.SetState(State.Ready);
        this.lastAttack = KnightMotion.AttackType.None;
        this.nextBlinkTime = 0;

        // Reset any effects
        if (this.gearEffect)
        {
            this.gearEffect.emit = false;
        }

        if (this.hitLight)
        {
            this.hitLight.gameObject.SetActive(false);
        }

        if (this.wallSlideEffect)
        {
            this.wallSlideEffect.emissionRate = 0f;
        }

        if (this.groundPoofEffect)
        {
            this.groundPoofEffect.emissionRate = 0f;
        }

        if (this.iceRunEffect)
        {
            this.iceRunEffect.emissionRate = 0f;
        }

        if (this.iceRunEffect2)
        {
            this.iceRunEffect2.emissionRate = 0f;
        }

        if (this.grassRunEffect)
        {
            this.grassRunEffect.emissionRate = 0f;
        }

        if (this.swordTrailEffect)
        {
            this.swordTrailEffect.SetActive(false);
        }

        if (this.sweatEffect)
        {
            this.sweatEffect.enableEmission = false;
        }

        if (this.audioMixer)
        {
            this.audioMixer.Stop(AudioMixer.PlayMode.Fade);
        }

        this.pausedAudio = false;

        // Update turns the trail on again only during BouncyDoubleJump, restoring the length
        // cached in Start.
        this.bouncyTrail.time = 0;
        this.bouncyTrail.enabled = false;

        // Reset variables
        this.doubleJumped = false;
        this.bouncyDoubleJumped = false;
        this.lastKeyRotation = 0;
        this.keyState = KeyState.Forward;
        this.keyStateTime = 0;
        // With the phase this high and the key in Forward, the key keeps unwinding until an action
        // or pickup starts a wind; the first ActionSuccessful then clamps the phase down to
        // keyWindCyclesPerKeyPowerup.
        this.keyWindPhase = 100;
        this.killedByTimeOver = false;
        this.killedByRain = false;
        this.killedByLava = false;

        // Reset equipment to visible
        this.inventory.ShowAttachment(ItemDatabase.AttachPoint.Body);
        this.inventory.ShowAttachment(ItemDatabase.AttachPoint.Head);
        
        this.stateSoundPlayed = false;

        this.hitSpecialKillRegion = false;
    }

    // Initialization
    void Start()
    {
        // Hashtable.Add throws on a duplicate key, so clearing first lets Start run again, and two
        // AnimationData entries with the same clip name would still throw.
        this.animationLookup.Clear();

        // Rates must be read before ResetState runs below, because ResetState sets every one of
        // them to 0.
        if (this.wallSlideEffect)
        {
            this.wallSlideEmissionRate = this.wallSlideEffect.emissionRate;
        }

        if (this.groundPoofEffect)
        {
            this.groundPoofEmissionRate = this.groundPoofEffect.emissionRate;
        }

        if (this.iceRunEffect)
        {
            this.iceRunEmissionRate = this.iceRunEffect.emissionRate;
        }

        if (this.iceRunEffect2)
        {
            this.iceRun2EmissionRate = this.iceRunEffect2.emissionRate;
        }

        if (this.grassRunEffect)
        {
            this.grassRunEmissionRate = this.grassRunEffect.emissionRate;
        }

        if (this.sweatEffect)
        {
            this.sweatEffect.enableEmission = false;
        }

        for (int animIndex = 0; animIndex < this.animations.Length; animIndex++)
        {
            AnimationData data = this.animations[animIndex];
            // The clip is added under its own name so the state code can address it by that
            // string.
            this.knightAnim.AddClip(data.animation, data.animation.name);
            this.knightAnim[data.animation.name].layer = (int)data.layer;
            this.knightAnim[data.animation.name].blendMode = data.blendMode;
            // Each root limits the clip to that transform, so partial clips such as attack
            // overlays leave the rest of the body to the base layer.
            for (int i = 0; i < data.partialBlendingRoots.Length; i++)
            {
                this.knightAnim[data.animation.name].AddMixingTransform(data.partialBlendingRoots[i], data.blendRecursive);
            }

            this.animationLookup.Add(data.animation.name, data);
        }

        this.motion = this.GetComponent<KnightMotion>();
        this.inventory = this.GetComponent<KnightInventory>();

        // Read before ResetState sets the trail time to 0.
        this.bouncyTrailTime = this.bouncyTrail.time;

        // Set initial state
        this.ResetState();

        // Without the singleton gameFlowController stays null, and Update skips pause handling.
        if (Singleton<GameFlowController>.Exists)
        {
            this.gameFlowController = Singleton<GameFlowController>.Instance;
        }

        // LateUpdate builds each frame's key rotation from this value rather than from the current
        // one.
        this.initialKeyRot = this.key.localRotation;
    }

    // Core loop
    void Update()
    {
        // State changes
        KnightMotion.AttackType attack = this.motion.Attack;
        // Attack clips are started only on change, so a held attack does not restart its clip
        // every frame.
        if (this.lastAttack != attack)
        {
            this.SetAttack(attack);
        }

        // Turning while the shield is up swaps to the variant for the new facing at once: shieldUp
        // when facing negative x, shieldUpFlipped otherwise.
        if (this.lastX != this.transform.right.x)
        {
            if (attack == KnightMotion.AttackType.ShieldUp)
            {
                if (this.transform.right.x < 0.0f)
                {
                    this.PlayImmediate("shieldUp");
                }
                else
                {
                    this.PlayImmediate("shieldUpFlipped");
                }
            }
        }

        // Entered once, on the first frame motion reports death while no death state is active.
        // The flag set by ReceivedHit picks the state, with time-over checked before rain and rain
        // before lava, and knockback (DeathAir) as the fallback.
        if (this.currentState != State.DeathAir && this.currentState != State.DeathGround &&
           this.currentState != State.DeathTimeOver && this.currentState != State.DeathRain && this.currentState != State.DeathLava
           && this.motion.Style == KnightMotion.MovementStyle.Death)
        {
            if (this.killedByTimeOver)
            {
                this.SetState(State.DeathTimeOver);
                this.timeUpDeathSoundSet.Play();
            }
            else if (this.killedByRain)
            {
                this.SetState(State.DeathRain);
                this.timeUpDeathSoundSet.Play();
            }
            else if (this.killedByLava)
            {
                this.SetState(State.DeathLava);
                this.timeUpDeathSoundSet.Play();
            }
            else
            {
                this.SetState(State.DeathAir);
            }
        }
        else if ((this.currentState == State.DeathAir || this.currentState == State.DeathGround) && this.killedByRain)
        {
            // A rain or lava hit that arrives after a knockback death has started still switches
            // to the matching death state, replacing the knockback.
            this.SetState(State.DeathRain);
            this.timeUpDeathSoundSet.Play();
        }
        else if ((this.currentState == State.DeathAir || this.currentState == State.DeathGround) && this.killedByLava)
        {
            this.SetState(State.DeathLava);
            this.timeUpDeathSoundSet.Play();
        }
        else if (this.currentState != State.Victory && this.motion.Style == KnightMotion.MovementStyle.Victory)
        {
            // Victory and Failure are entered once, when motion's style first reports them.
            this.SetState(State.Victory);
        }
        else if (this.currentState != State.Failure && this.motion.Style == KnightMotion.MovementStyle.Failure)
        {
            this.SetState(State.Failure);
        }
        else if (this.currentState == State.Run && this.motion.CurrentSpeedType == KnightMotion.SpeedType.SpeedUp)
        {
            // Re-entering Run while the speed type is SpeedUp lets SetState convert it to SpeedUp.
            this.SetState(State.Run);
        }

        // The per-state method may call SetState; the new clip starts this frame, and the new
        // state's own method first runs next frame.
        switch (this.currentState)
        {
            case State.Idle:
                this.StateIdle();
                break;
            case State.Run:
                this.StateRun();
                break;
            case State.Jump:
                this.StateJump();
                break;
            case State.DoubleJump:
                this.StateDoubleJump();
                break;
            case State.AirUp:
                this.StateAirUp();
                break;
            case State.AirDown:
                this.StateAirDown();
                break;
            case State.SlideGround:
                this.StateSlideGround();
                break;
            case State.SlideAir:
                this.StateSlideAir();
                break;
            case State.WallSlide:
                this.StateWallSlide();
                break;
            case State.DeathAir:
                this.StateDeathAir();
                break;
            case State.DeathGround:
                this.StateDeathGround();
                break;
            case State.Victory:
                this.StateVictory();
                break;
            case State.Failure:
                this.StateFailure();
                break;
            case State.BouncyDoubleJump:
                this.StateBouncyDoubleJump();
                break;
            case State.DeathTimeOver:
                this.StateDeathTimeOver();
                break;
            case State.DeathRain:
                this.StateDeathRain();
                break;
            case State.Ready:
                this.StateReady();
                break;
            case State.SpeedUp:
                this.StateSpeedUp();
                break;
            case State.DeathLava:
                this.StateDeathLava();
                break;
            default:
                Debug.LogError("Unknown animation state reached: " + this.currentState);
                break;
        }

        // Update any effects
        if (this.motion.Grounded && this.rigidbody.velocity.x != 0 && this.currentState != State.Idle)
        {
            // While grounded, moving and not idle, one ground effect emits at a time, picked by
            // speed type: dust at Normal, both ice emitters at SpeedUp, grass at SpeedDown. If the
            // matching emitter is unassigned, no branch runs and the previous rates stay as they
            // were.
            if (this.groundPoofEffect && this.motion.CurrentSpeedType == KnightMotion.SpeedType.Normal)
            {
                this.groundPoofEffect.emissionRate = this.groundPoofEmissionRate;
                this.iceRunEffect.emissionRate = 0f;
                this.iceRunEffect2.emissionRate = 0f;
                this.grassRunEffect.emissionRate = 0f;
            }
            else if (this.iceRunEffect && this.iceRunEffect2 && this.motion.CurrentSpeedType == KnightMotion.SpeedType.SpeedUp)
            {
                this.iceRunEffect.emissionRate = this.iceRunEmissionRate;
                this.iceRunEffect2.emissionRate = this.iceRun2EmissionRate;
                this.groundPoofEffect.emissionRate = 0f;
                this.grassRunEffect.emissionRate = 0f;
            }
            else if (this.grassRunEffect && this.motion.CurrentSpeedType == KnightMotion.SpeedType.SpeedDown)
            {
                this.grassRunEffect.emissionRate = this.grassRunEmissionRate;
                this.groundPoofEffect.emissionRate = 0f;
                this.iceRunEffect.emissionRate = 0f;
                this.iceRunEffect2.emissionRate = 0f;
            }
        }
        else
        {
            // In the air, standing still or idle, all four ground emitters are switched off; this
            // branch uses them without null checks, so all four must be assigned.
            this.groundPoofEffect.emissionRate = 0f;
            this.iceRunEffect.emissionRate = 0f;
            this.grassRunEffect.emissionRate = 0f;
            this.iceRunEffect2.emissionRate = 0f;
        }

        // The trail stays at full length only while bouncing. Afterwards it shrinks toward 0 each
        // frame; with trailOffSpeed 5 and a 0.02 s frame it loses 10% per frame (0.5 becomes
        // 0.45), and it is disabled once it reaches 0.15 or less.
        if (this.currentState == State.BouncyDoubleJump)
        {
            this.bouncyTrail.enabled = true;
            this.bouncyTrail.time = this.bouncyTrailTime;
        }
        else if (this.bouncyTrail.time > .15f)
        {
            this.bouncyTrail.time = Mathf.Lerp(this.bouncyTrail.time, 0, this.trailOffSpeed * Time.deltaTime);
        }
        else
        {
            this.bouncyTrail.enabled = false;
        }

        // Update overlay fadeout
        if (this.landFadeOutTime > 0 && Time.time > this.landFadeOutTime)
        {
            // Whichever landing overlay is still playing is faded to zero weight; the pending fade
            // is then cleared so this runs once per landing.
            if (this.knightAnim.IsPlaying("landHard"))
            {
                this.knightAnim.Blend("landHard", 0, this.overlayFadeOutTime);
            }
            else if (this.knightAnim.IsPlaying("landSoft"))
            {
                this.knightAnim.Blend("landSoft", 0, this.overlayFadeOutTime);
            }

            this.landFadeOutTime = 0;
        }
        else if (Time.time > this.nextBlinkTime)
        {
            // Blinks are checked only on frames when no landing fade is due; Rewind restarts the
            // blink clip even if the previous blink is still playing.
            this.nextBlinkTime = Time.time + this.blinkFrequency + (UnityEngine.Random.value * this.blinkVariance);
            this.knightAnim.Rewind("blink");
            this.Play("blink");
        }

        // Turn off hit light when the effect has faded out, to save some drawing calls
        if (Time.time > this.hitLightTime && this.hitLight.gameObject.activeInHierarchy)
        {
            this.hitLight.gameObject.SetActive(false);
        }

        if (this.inventory && this.sweatEffect)
        {
            // Sweat shows while remaining life is at most a quarter of max life, except in
            // DeathAir, DeathGround, DeathTimeOver and Victory.
            if (this.currentState != State.DeathAir &&
                this.currentState != State.DeathGround &&
                this.currentState != State.DeathTimeOver &&
                this.currentState != State.Victory &&
                (this.inventory.RemainingLife / this.inventory.MaxLife) <= .25f)
            {
                this.sweatEffect.enableEmission = true;
            }
            else
            {
                this.sweatEffect.enableEmission = false;
            }
        }

        // Stored after the state methods ran, so they compared against the previous frame's
        // facing.
        this.lastX = this.transform.right.x;

        // Pause audio if the game is paused
        if (this.gameFlowController != null)
        {
            // Only the change in the pause flag is acted on, using pausedAudio to remember what
            // was already sent to the mixer.
            if (this.gameFlowController.Paused && !this.pausedAudio)
            {
                if (this.audioMixer)
                {
                    this.audioMixer.Pause();
                }
                this.pausedAudio = true;
            }
            else if (this.pausedAudio && !this.gameFlowController.Paused)
            {
                this.pausedAudio = false;
                if (this.audioMixer)
                {
                    this.audioMixer.Resume();
                }
            }
        }
    }

    void LateUpdate()
    {
        // Forward spins at keyUnwindSpeed. A Reverse burst spins at keyWindSpeed for keyWindTime
        // seconds and then uses one phase; if phases remain, the key rests in Paused at speed 0
        // for keyWindPauseTime and then starts another burst. With phase 3 that gives three bursts
        // separated by two pauses, then Forward again.
        float rotationSpeed = this.keyUnwindSpeed;
        // During a ground slide the key keeps its current angle and no timers advance.
        if (this.currentState != State.SlideGround && this.key)
        {
            if (this.keyState == KeyState.Reverse)
            {
                // Wind that sucka up
                if (Time.time > this.keyStateTime + this.keyWindTime)
                {
                    this.keyWindPhase--;
                    if (this.keyWindPhase <= 0)
                    {
                        this.keyState = KeyState.Forward;
                    }
                    else
                    {
                        this.keyState = KeyState.Paused;
                        this.keyStateTime = Time.time;
                    }
                }
                else
                {
                    rotationSpeed = this.keyWindSpeed;
                }
            }
            else if (this.keyState == KeyState.Paused)
            {
                // Waiting to wind
                if (Time.time > this.keyStateTime + this.keyWindPauseTime)
                {
                    this.keyState = KeyState.Reverse;
                    this.keyStateTime = Time.time;
                }

                rotationSpeed = 0;
            }

            // The angle accumulates and wraps, so a long unwind never grows without bound.
            this.lastKeyRotation = Mathf.Repeat(this.lastKeyRotation + (rotationSpeed * Time.deltaTime), 360);
            Quaternion newRot = this.key.localRotation;

            // Built from the rotation captured in Start each frame, so no rounding error builds up
            // across frames.
            newRot = this.initialKeyRot * Quaternion.AngleAxis(this.lastKeyRotation, Vector3.up);

            this.key.localRotation = newRot;
        }
    }

    private enum KeyState
    {
        Forward,
        Paused,
        Reverse
    }

    private void Play(string animName)
    {
        // A name with no AnimationData gives null here, and reading its fadeInSpeed throws.
        AnimationData data = (AnimationData)this.animationLookup[animName];
        this.knightAnim.CrossFade(animName, data.fadeInSpeed);
        
        if (data.autoPlaySound)
        {
            this.PlaySound(data);
        }
    }

    private void PlayImmediate(string animName)
    {
        // Only this clip's layer is stopped, so the base layer's run goes on.
        this.knightAnim.Play(animName, PlayMode.StopSameLayer);
        AnimationData data = (AnimationData)this.animationLookup[animName];
        if (data.autoPlaySound)
        {
            this.PlaySound(data);
        }
    }

    private void Stop(string animName)
    {
        // The weight is also forced to 0 so the stopped clip adds nothing to the blend at once.
        this.knightAnim.Stop(animName);
        this.knightAnim[animName].weight = 0;
    }

    private void PlaySound(string animName)
    {
        AnimationData data = (AnimationData)this.animationLookup[animName];
        this.PlaySound(data);
    }

    private void PlaySound(AnimationData anim)
    {
        // Nothing plays without a mixer or when the InventoryManager sound setting is off, and
        // that includes one-shot sets.
        if (this.audioMixer && Singleton<InventoryManager>.Instance.GetSoundOn())
        {
            if (anim.soundLoops)
            {
                this.audioMixer.PlayLooping(anim.soundSet.GetNext(), AudioMixer.PlayMode.Fade);
            }
            else
            {
                anim.soundSet.Play();
            }
        }
    }

    /// <summary>
    /// Decides which attachments show, in this order: a time-over, rain or lava death hides both
    /// weapon and shield; a ground slide hides the weapon; an active shield hides the weapon except
    /// during a double or bouncy jump. The sword trail follows the weapon and the sword attack, and
    /// the inventory is called only when an attachment's visibility has to change.
    /// </summary>
    void UpdateWeaponVisibility(KnightMotion.AttackType currentAttack, State currentState)
    {
        // Determine which of the weapon attachments should be showing
        bool weaponVisible = true;
        bool shieldVisible = true;

        if (currentState == State.DeathTimeOver ||
            currentState == State.DeathRain ||
            currentState == State.DeathLava)
        {
            weaponVisible = false;
            shieldVisible = false;
        }
        else if (currentState == State.SlideGround)
        {
            weaponVisible = false;
        }
        else if (currentAttack == KnightMotion.AttackType.ShieldUp &&
           currentState != State.DoubleJump &&
           currentState != State.BouncyDoubleJump)
        {
            // only have the shield up if we're not jumping
            weaponVisible = false;
        }

        if (this.swordTrailEffect)
        {
            if (weaponVisible && currentAttack == KnightMotion.AttackType.Sword)
            {
                this.swordTrailEffect.SetActive(true);
            }
            else
            {
                this.swordTrailEffect.SetActive(false);
            }
        }

        // Turn the weapon on or off from the inventory
        if (weaponVisible != this.inventory.IsAttachmentVisible(ItemDatabase.AttachPoint.Weapon))
        {
            if (weaponVisible)
            {
                this.inventory.ShowAttachment(ItemDatabase.AttachPoint.Weapon);
            }
            else
            {
                this.inventory.HideAttachment(ItemDatabase.AttachPoint.Weapon);
            }
        }

        // Turn the shield on or off from the inventory
        if (shieldVisible != this.inventory.IsAttachmentVisible(ItemDatabase.AttachPoint.Shield))
        {
            if (shieldVisible)
            {
                this.inventory.ShowAttachment(ItemDatabase.AttachPoint.Shield);
            }
            else
            {
                this.inventory.HideAttachment(ItemDatabase.AttachPoint.Shield);
            }
        }
    }

    void SetAttack(KnightMotion.AttackType attack)
    {
        // Recorded before visibility is updated, since Update compares against this value next
        // frame.
        this.lastAttack = attack;
        this.UpdateWeaponVisibility(attack, this.currentState);

        switch (attack)
        {
            // Clearing the attack stops all three attack clips, whichever one was playing.
            case KnightMotion.AttackType.None:
                this.Stop("shieldUp");
                this.Stop("shieldUpFlipped");
                this.Stop("sword");
                break;
            case KnightMotion.AttackType.ShieldUp:

                // The clip for the current facing is chosen here; Update swaps it if the knight
                // turns while the shield stays up.
                if (this.transform.right.x < 0.0f)
                {
                    this.Play("shieldUp");
                }
                else
                {
                    this.Play("shieldUpFlipped");
                }

                break;
            case KnightMotion.AttackType.Sword:
                this.Play("sword");
                break;
            default:
                Debug.LogError("Unknown attack reached: " + attack);
                break;
        }
    }

    private void SetState(State newState)
    {
        // Leaving a wall slide stops its particles and fades out its looping sound.
        if (this.currentState == State.WallSlide && this.wallSlideEffect &&
            newState != State.WallSlide)
        {
            this.wallSlideEffect.emissionRate = 0f;
            if (this.audioMixer)
            {
                this.audioMixer.Stop(AudioMixer.PlayMode.Fade);
            }
        }

        // Leaving a ground slide fades out the slide clip's looping sound.
        if (newState != State.SlideGround && this.currentState == State.SlideGround && this.audioMixer)
        {
            this.audioMixer.Stop(AudioMixer.PlayMode.Fade);
        }

        // Callers always ask for Run; the fast-run variant is chosen here from the speed type.
        if (newState == State.Run && this.motion.CurrentSpeedType == KnightMotion.SpeedType.SpeedUp)
        {
            newState = State.SpeedUp;
        }

        // Uses the incoming state, because currentState is not updated until the end of this
        // method.
        this.UpdateWeaponVisibility(this.lastAttack, newState);

        // Each AirDown measures only its own fall.
        this.fallVelocity = 0;
        // Snapshot of the bounce flag; per-state methods take the bouncy branch when this snapshot
        // is false and motion now reports true, meaning a bounce began after this state was
        // entered.
        this.bouncyDoubleJumped = this.motion.BouncyDoubleJumped;
        switch (newState)
        {
            case State.Idle:
                this.Play("idle");
                break;
            case State.Run:
                this.Play("run");
                break;
            case State.Jump:
                this.Play("jump");
                // Snapshot of the double-jump flag; a later difference from motion's flag means a
                // new double jump, which moves the state to DoubleJump.
                this.doubleJumped = this.motion.DoubleJumped;
                if (UnityEngine.Random.value < this.jumpSoundFrequency)
                {
                    this.jumpGruntsSet.Play();
                }
                break;
            case State.DoubleJump:
                this.Play("doubleJump");
                this.doubleJumped = this.motion.DoubleJumped;
                if (UnityEngine.Random.value < this.jumpSoundFrequency)
                {
                    this.jumpGruntsSet.Play();
                }
                break;
            case State.AirUp:
                this.Play("airUp");
                break;
            case State.AirDown:
                this.Play("airDown");
                break;
            case State.SlideGround:
                this.Stop("landHard");
                this.Stop("landSoft");
                this.Play("slide");
                break;
            case State.SlideAir:
                this.Play("airSlide");
                break;
            case State.WallSlide:
                this.Play("wallSlide");
                // A wall slide also starts the soft-landing overlay alongside its main clip.
                this.Play("landSoft");
                this.wallSlideEffect.emissionRate = this.wallSlideEmissionRate;
                this.wallSlideSoundStarted = false;
                break;
            case State.DeathAir:
                this.Play("knockback");
                // A water or pit hit sets hitSpecialKillRegion, which skips these hit sounds;
                // stateSoundPlayed is cleared so StateDeathAir plays the knockback sound after
                // hitSoundDelay.
                if (!this.hitSpecialKillRegion)
                {
                    this.specialHitSoundSet.Play();
                    this.takeHitSoundSet.Play();
                    this.stateSoundPlayed = false;
                }
                if (this.takeHitEffect)
                {
                    Vector3 spawnPos = this.transform.position;
                    // The effect spawns one unit lower on z than the knight.
                    spawnPos.z -= 1;
                    this.SpawnObject(this.takeHitEffect, spawnPos);
                }
                break;
            case State.DeathGround:
                this.Play("knockdown");
                break;
            case State.Victory:
                this.Play("victory");
                break;
            case State.Failure:
                this.Play("failure");
                break;
            case State.BouncyDoubleJump:
                this.Stop("landHard");
                this.Stop("landSoft");
                this.Play("bounce");
                this.doubleJumped = this.motion.DoubleJumped;
                break;
            case State.DeathTimeOver:
                if (this.timeOverEffect)
                {
                    this.SpawnObject(this.timeOverEffect, this.transform.position);
                }
                // These deaths play no knight clip; they spawn an effect and hide body and head,
                // which ResetState shows again.
                this.inventory.HideAttachment(ItemDatabase.AttachPoint.Body);
                this.inventory.HideAttachment(ItemDatabase.AttachPoint.Head);
                break;
            case State.DeathRain:
                if (this.rainDeathEffect)
                {
                    this.SpawnObject(this.rainDeathEffect, this.transform.position);
                }
                this.inventory.HideAttachment(ItemDatabase.AttachPoint.Body);
                this.inventory.HideAttachment(ItemDatabase.AttachPoint.Head);
                break;
            case State.DeathLava:
                if (this.lavaDeathEffect)
                {
                    this.SpawnObject(this.lavaDeathEffect, this.transform.position);
                }
                this.inventory.HideAttachment(ItemDatabase.AttachPoint.Body);
                this.inventory.HideAttachment(ItemDatabase.AttachPoint.Head);
                break;
            case State.Ready:
                this.Play("ready");
                break;
            case State.SpeedUp:
                this.Play("speedUp");
                break;
            default:
                Debug.LogError("Unknown animation state reached: " + newState);
                break;
        }

        // Entry time and sound flag are set for every state, so a state's delayed sound counts
        // from the latest transition.
        this.stateTime = Time.time;
        this.currentState = newState;
        this.stateSoundPlayed = false;
    }

    /// <summary>
    /// Update dispatches each value to the State method of the same name.
    /// </summary>
    private enum State
    {
        Idle,
        Run,
        Jump,
        DoubleJump,
        AirUp,
        AirDown,
        SlideGround,
        SlideAir,
        WallSlide,
        DeathAir,
        DeathGround,
        Victory,
        BouncyDoubleJump,
        DeathTimeOver,
        Ready,
        SpeedUp,
        Failure,
        DeathRain,
        DeathLava
    }

    void StateIdle()
    {
        // Leaves idle once horizontal speed passes 0.5 in either direction.
        if (Mathf.Abs(this.rigidbody.velocity.x) > 0.5f || !this.allowIdleWhenStopped)
        {
            this.SetState(State.Run);
        }
    }

    void StateRun()
    {
        KnightMotion.MovementStyle style = this.motion.Style;
        // In the air the order of checks matters: a slide wins, then falling, then a bounce that
        // began since entry, and otherwise the knight is rising from a jump.
        if (!this.motion.Grounded)
        {
            if (style == KnightMotion.MovementStyle.Slide)
            {
                this.SetState(State.SlideAir);
            }
            else if (this.rigidbody.velocity.y < 0)
            {
                this.SetState(State.AirDown);
            }
            else if (!this.bouncyDoubleJumped && this.bouncyDoubleJumped != this.motion.BouncyDoubleJumped)
            {
                this.SetState(State.BouncyDoubleJump);
            }
            else
            {
                this.SetState(State.Jump);
            }
        }
        else
        {
            if (style == KnightMotion.MovementStyle.Slide)
            {
                // On the ground, footstep timing depends on speed type, and sliding hands over to
                // SlideGround.
                this.SetState(State.SlideGround);
            }
            else if (this.motion.CurrentSpeedType == KnightMotion.SpeedType.SpeedUp)
            {
                // Play footsteps more frequently
                if (Time.time > this.nextFootstepTime)
                {
                    this.footstepSoundsSet.Play();
                    // Fast running repeats footsteps after half the clip length, so a 0.4 s clip
                    // plays again after 0.2 s.
                    this.nextFootstepTime = Time.time + this.footstepSoundsSet.CurrentClipLength / 2.0f;
                }
            }
			else if (this.motion.CurrentSpeedType == KnightMotion.SpeedType.SpeedDown)
			{
                // Play footsteps less frequently
				if (Time.time > this.nextFootstepTime)
				{
					this.footstepSoundsSet.Play();
                    // Slow running waits 1.25 times the clip length, so a 0.4 s clip repeats every
                    // 0.5 s.
                    this.nextFootstepTime = Time.time + (this.footstepSoundsSet.CurrentClipLength * 1.25f);
				}
			}
            else
            {
                // Play normal footsteps
                if (Time.time > this.nextFootstepTime)
                {
                    this.footstepSoundsSet.Play();
                    // Normal running waits the full clip length plus footstepDelay, so 0.4 s plus
                    // 0.1 s gives 0.5 s.
                    this.nextFootstepTime = Time.time + this.footstepSoundsSet.CurrentClipLength + this.footstepDelay;
                }
            }
        }
    }

    void StateJump()
    {
        KnightMotion.MovementStyle style = this.motion.Style;
        // Once the jump clip finishes playing, the state moves to AirUp; turning mid-jump restarts
        // the clip instead of changing state.
        if (!this.motion.Grounded)
        {
            if (style == KnightMotion.MovementStyle.Slide)
            {
                this.SetState(State.SlideAir);
            }
            else if (style == KnightMotion.MovementStyle.WallSlide)
            {
                this.SetState(State.WallSlide);
            }
            else if (this.rigidbody.velocity.y < 0)
            {
                this.SetState(State.AirDown);
            }
            else if (!this.bouncyDoubleJumped && this.bouncyDoubleJumped != this.motion.BouncyDoubleJumped)
            {
                this.SetState(State.BouncyDoubleJump);
            }
            else if (this.doubleJumped != this.motion.DoubleJumped)
            {
                this.SetState(State.DoubleJump);
            }
            else if (this.lastX != this.transform.right.x)
            {
                // Reset animation when changing direction
                this.knightAnim["jump"].normalizedTime = 0.0f;
            }
            else if (this.knightAnim["jump"].normalizedTime >= 1.0f)
            {
                this.SetState(State.AirUp);
            }
        }
        else
        {
            // Any landing from this air state spawns the dust effect before the ground state is
            // chosen.
            this.SpawnLandingPoof();
            if (style == KnightMotion.MovementStyle.Slide)
            {
                this.SetState(State.SlideGround);
            }
            else
            {
                this.SetState(State.Run);
            }
        }
    }

    void StateDoubleJump()
    {
        KnightMotion.MovementStyle style = this.motion.Style;
        if (!this.motion.Grounded)
        {
            if (style == KnightMotion.MovementStyle.Slide)
            {
                this.SetState(State.SlideAir);
            }
            else if (style == KnightMotion.MovementStyle.WallSlide)
            {
                this.SetState(State.WallSlide);
            }
            else if (this.rigidbody.velocity.y < 0)
            {
                this.SetState(State.AirDown);
            }
            else if (this.lastX != this.transform.right.x)
            {
                // Turning during a double jump drops back to the plain jump clip facing the new
                // way.
                this.SetState(State.Jump);
            }
            else if (this.knightAnim["doubleJump"].normalizedTime >= 1.0f)
            {
                this.SetState(State.AirUp);
            }
        }
        else
        {
            this.SpawnLandingPoof();
            if (style == KnightMotion.MovementStyle.Slide)
            {
                this.SetState(State.SlideGround);
            }
            else
            {
                this.SetState(State.Run);
            }
        }
    }

    void StateAirUp()
    {
        // Bounce and double-jump checks come before the falling check here, so a jump started at
        // the top of an arc is not lost to AirDown.
        KnightMotion.MovementStyle style = this.motion.Style;
        if (!this.motion.Grounded)
        {
            if (style == KnightMotion.MovementStyle.Slide)
            {
                this.SetState(State.SlideAir);
            }
            else if (style == KnightMotion.MovementStyle.WallSlide)
            {
                this.SetState(State.WallSlide);
            }
            else if (!this.bouncyDoubleJumped && this.bouncyDoubleJumped != this.motion.BouncyDoubleJumped)
            {
                this.SetState(State.BouncyDoubleJump);
            }
            else if (this.doubleJumped != this.motion.DoubleJumped)
            {
                this.SetState(State.DoubleJump);
            }
            else if (this.rigidbody.velocity.y < 0)
            {
                this.SetState(State.AirDown);
            }
            else if (this.lastX != this.transform.right.x)
            {
                this.SetState(State.Jump);
            }
        }
        else
        {
            this.SpawnLandingPoof();
            if (style == KnightMotion.MovementStyle.Slide)
            {
                this.SetState(State.SlideGround);
            }
            else
            {
                this.SetState(State.Run);
            }
        }
    }

    void StateAirDown()
    {
        KnightMotion.MovementStyle style = this.motion.Style;
        if (!this.motion.Grounded)
        {
            if (style == KnightMotion.MovementStyle.Slide)
            {
                this.SetState(State.SlideAir);
            }
            else if (style == KnightMotion.MovementStyle.WallSlide)
            {
                this.SetState(State.WallSlide);
            }
            else if (!this.bouncyDoubleJumped && this.bouncyDoubleJumped != this.motion.BouncyDoubleJumped)
            {
                this.SetState(State.BouncyDoubleJump);
            }
            else if (this.doubleJumped != this.motion.DoubleJumped)
            {
                this.SetState(State.DoubleJump);
            }
            else if (this.lastX != this.transform.right.x || this.rigidbody.velocity.y > 0)
            {
                this.SetState(State.Jump);
            }

            // Tracks the most negative vertical velocity of this fall; the landing branch compares
            // it with hardLandingVelocity.
            this.fallVelocity = Mathf.Min(this.rigidbody.velocity.y, this.fallVelocity);
        }
        else
        {
            this.SpawnLandingPoof();
            if (style == KnightMotion.MovementStyle.Slide)
            {
                this.SetState(State.SlideGround);
            }
            else
            {
                // With hardLandingVelocity at -15 and a fall peaking at -20, landHard plays; a
                // fall peaking at -10 plays landSoft.
                if (this.fallVelocity < this.hardLandingVelocity)
                {
                    this.Play("landHard");
                    float landFadeOutTime = this.knightAnim["landHard"].length;
                    this.landFadeOutTime = Time.time + landFadeOutTime;
                    // Works out to nextBlinkTime plus the overlay length: a blink due in 1 s with
                    // a 0.6 s landing clip moves to 1.6 s from now.
                    this.nextBlinkTime = Time.time + (this.nextBlinkTime - Time.time) + landFadeOutTime;
                }
                else
                {
                    this.Play("landSoft");
                    float landFadeOutTime = this.knightAnim["landSoft"].length;
                    this.landFadeOutTime = Time.time + landFadeOutTime;
                    this.nextBlinkTime = Time.time + (this.nextBlinkTime - Time.time) + landFadeOutTime;
                }

                // The landing overlay was started first, so Run (or SpeedUp) cross-fades in beside
                // it and Update fades the overlay out later.
                this.SetState(State.Run);
            }
        }
    }

    void StateSlideGround()
    {
        KnightMotion.MovementStyle style = this.motion.Style;
        if (!this.motion.Grounded)
        {
            if (style == KnightMotion.MovementStyle.Slide)
            {
                this.SetState(State.SlideAir);
            }
            else if (this.rigidbody.velocity.y < 0)
            {
                this.SetState(State.AirDown);
            }
            else if (!this.bouncyDoubleJumped && this.bouncyDoubleJumped != this.motion.BouncyDoubleJumped)
            {
                this.SetState(State.BouncyDoubleJump);
            }
            else
            {
                this.SetState(State.Jump);
            }
        }
        else
        {
            // The ground slide lasts exactly as long as motion reports the Slide style.
            if (style != KnightMotion.MovementStyle.Slide)
            {
                this.SetState(State.Run);
            }
        }
    }

    void StateSlideAir()
    {
        KnightMotion.MovementStyle style = this.motion.Style;
        if (!this.motion.Grounded)
        {
            // An air slide ends on contact with a wall, on a new bounce, or when the Slide style
            // ends mid-air.
            if (style == KnightMotion.MovementStyle.WallSlide)
            {
                this.SetState(State.WallSlide);
            }
            else if (!this.bouncyDoubleJumped && this.bouncyDoubleJumped != this.motion.BouncyDoubleJumped)
            {
                this.SetState(State.BouncyDoubleJump);
            }
            else if (style != KnightMotion.MovementStyle.Slide)
            {
                this.SetState(State.AirDown);
            }
        }
        else
        {
            this.SpawnLandingPoof();
            if (style == KnightMotion.MovementStyle.Slide)
            {
                this.SetState(State.SlideGround);
            }
            else
            {
                this.SetState(State.Run);
            }
        }
    }

    void StateWallSlide()
    {
        KnightMotion.MovementStyle style = this.motion.Style;

        if (!this.motion.Grounded)
        {
            // Once motion leaves the wall-slide style, falling, a new bounce or rising decides the
            // next air state.
            if (style != KnightMotion.MovementStyle.WallSlide)
            {
                if (this.rigidbody.velocity.y < 0)
                {
                    this.SetState(State.AirDown);
                }
                else if (!this.bouncyDoubleJumped && this.bouncyDoubleJumped != this.motion.BouncyDoubleJumped)
                {
                    this.SetState(State.BouncyDoubleJump);
                }
                else
                {
                    this.SetState(State.Jump);
                }
            }
            else if (!this.wallSlideSoundStarted)
            {
                // The looping sound starts once per wall slide, at the first frame the downward
                // speed passes wallSlideSoundSpeed; SetState clears the flag on entry.
                if (this.rigidbody.velocity.y < this.wallSlideSoundSpeed)
                {
                    this.PlaySound("wallSlide");
                    this.wallSlideSoundStarted = true;
                }
            }
        }
        else
        {
            // Touching ground ends the wall slide without the landing dust used by the other air
            // states.
            this.SetState(State.Run);
        }
    }

    void StateDeathAir()
    {
        // The body counts as settled once squared speed is below 0.1, about 0.32 units per second.
        if (this.motion.Grounded && this.rigidbody.velocity.sqrMagnitude < .1f)
        {
            this.SpawnLandingPoof();
            this.SetState(State.DeathGround);
        }
        else
        {
            if (!this.stateSoundPlayed && Time.time - this.stateTime > this.hitSoundDelay)
            {
                this.PlaySound("knockback");
                this.stateSoundPlayed = true;
            }
        }
    }

    void StateDeathGround()
    {
        // A settled body knocked back into the air returns to DeathAir.
        if (this.rigidbody.velocity.sqrMagnitude > .1f && !this.motion.Grounded)
        {
            this.SetState(State.DeathAir);
        }
    }

    /// <summary>
    /// No per-frame work; the state can still change through Update's checks on motion's style, or
    /// through ResetState.
    /// </summary>
    void StateVictory()
    {
    }

    void StateFailure()
    {
    }

    void StateBouncyDoubleJump()
    {
        // Same air handling as the other jump states; the state moves to AirUp once the bounce
        // clip finishes.
        KnightMotion.MovementStyle style = this.motion.Style;
        if (!this.motion.Grounded)
        {
            if (style == KnightMotion.MovementStyle.Slide)
            {
                this.SetState(State.SlideAir);
            }
            else if (style == KnightMotion.MovementStyle.WallSlide)
            {
                this.SetState(State.WallSlide);
            }
            else if (this.doubleJumped != this.motion.DoubleJumped)
            {
                this.SetState(State.DoubleJump);
            }
            else if (this.rigidbody.velocity.y < 0)
            {
                this.SetState(State.AirDown);
            }
            else if (this.lastX != this.transform.right.x)
            {
                this.SetState(State.Jump);
            }
            else if (this.knightAnim["bounce"].normalizedTime >= 1.0f)
            {
                this.SetState(State.AirUp);
            }
        }
        else
        {
            this.SpawnLandingPoof();
            if (style == KnightMotion.MovementStyle.Slide)
            {
                this.SetState(State.SlideGround);
            }
            else
            {
                this.SetState(State.Run);
            }
        }
    }

    void StateDeathTimeOver()
    {
    }

    void StateDeathRain()
    {
    }

    void StateDeathLava()
    {
    }

    void StateReady()
    {
        // Same exit rule as Idle: movement above 0.5, or idle not allowed.
        if (Mathf.Abs(this.rigidbody.velocity.x) > 0.5f || !this.allowIdleWhenStopped)
        {
            this.SetState(State.Run);
        }
    }

    void StateSpeedUp()
    {
        // StateRun may already have changed currentState, so the check below applies only if the
        // knight is still in SpeedUp.
        this.StateRun();

        // If we left the SpeedUp state, we should set the state back to run to make sure the
        // footsteps are correct.
        if (this.currentState == State.SpeedUp && this.motion.CurrentSpeedType != KnightMotion.SpeedType.SpeedUp)
        {
            this.SetState(State.Run);
        }
    }

    /// <summary>
    /// Each successful action adds winding bursts up to the cap: phase 2, 3 per action and a cap of
    /// 4 gives 4. A key in Forward starts winding now; a key already winding or paused only gets
    /// more bursts.
    /// </summary>
    public void ActionSuccessful(Vector3 hitPoint)
    {
        this.keyWindPhase =
            Mathf.Min(this.keyWindPhase + this.keyWindCyclesPerAction, this.keyWindCyclesPerKeyPowerup);

        if (this.keyState == KeyState.Forward)
        {
            this.keyState = KeyState.Reverse;
            this.keyStateTime = Time.time;
        }

        this.smallWindupSoundSet.Play();
        Singleton<HUDManager>.Instance.WindUp(false);

        // The hit light and hit effect appear only for sword actions.
        if (this.lastAttack == KnightMotion.AttackType.Sword && this.hitLight)
        {
            this.hitLight.gameObject.SetActive(true);
            this.hitLightTime = Time.time + this.hitLightDuration;

            if (this.hitEffect)
            {
                // hitPoint is a Vector3 struct parameter, so moving it on z changes only this
                // local copy.
                hitPoint.z -= 1;
                this.SpawnObject(this.hitEffect, hitPoint);
            }
        }
    }

    public void ReceivedHit(HitRecord.HitType type)
    {
        if (type == HitRecord.HitType.WindUpKey)
        {
            // A key pickup refills winding bursts to the full cap, whatever was left.
            this.keyWindPhase = this.keyWindCyclesPerKeyPowerup;

            if (this.keyState == KeyState.Forward)
            {
                this.keyState = KeyState.Reverse;
                this.keyStateTime = Time.time;
            }

            this.collectKeySoundSet.Play();
            Singleton<HUDManager>.Instance.SpawnWindUpEffect(this.transform.position);
        }
        else if (type == HitRecord.HitType.Gear)
        {
            // A gear emits a single particle only when none is alive, so rapid pickups do not
            // stack particles.
            if (this.gearEffect && this.gearEffect.particleCount == 0)
            {
                this.gearEffect.Emit(1);
            }
        }
        else if (type == HitRecord.HitType.Water)
        {
            // Water and pit hits mark a special kill, which suppresses the hit sounds when
            // DeathAir is entered.
            this.hitSpecialKillRegion = true;
            this.waterDeathSoundSet.Play();
        }
        else if (type == HitRecord.HitType.Pit || type == HitRecord.HitType.PitKeepFalling)
        {
            // The pit death sound is skipped if a knockback death is already under way; the
            // falling sound always plays.
            if (this.currentState != State.DeathAir && this.currentState != State.DeathGround)
            {
                this.pitDeathSoundSet.Play();
            }

            this.pitDeathFallSoundSet.Play();
            this.hitSpecialKillRegion = true;
        }
        else if (type == HitRecord.HitType.TimeOver)
        {
            // These flags only record the cause; Update reads them when motion reports death.
            this.killedByTimeOver = true;
        }
        else if (type == HitRecord.HitType.Rain)
        {
            this.killedByRain = true;
        }
        else if (type == HitRecord.HitType.Lava)
        {
            this.killedByLava = true;
        }
    }

    private void SpawnLandingPoof()
    {
        if (this.landingEffect != null && this.mainCollider != null)
        {
            Vector3 spawnPos = this.transform.position;
            // Spawns at the collider's bottom: a knight at y 2 with bounds extents 0.5 spawns the
            // effect at y 1.5.
            spawnPos.y -= this.mainCollider.bounds.extents.y;
            this.SpawnObject(this.landingEffect, spawnPos);
        }
    }

    private GameObject SpawnObject(GameObject prefab, Vector3 position)
    {
        // Spawned with no rotation; the objects are not tracked here.
        return (GameObject)Instantiate(prefab, position, Quaternion.identity);
    }

    public override void SaveState()
    {
        // Checkpoint saving stores nothing here; it only shows the wind-up effect, and only once
        // the life countdown has started and a checkpoint is set.
        if (this.inventory.LifeCountdownStarted &&
            Singleton<CheckpointRegistry>.Instance.CheckpointSet)
        {
            Singleton<HUDManager>.Instance.SpawnWindUpEffect(this.transform.position);
        }
    }

    public override void RestoreState()
    {
        // Loading a checkpoint resets this component fully to Ready.
        ResetState();
    }
}
