using System.Collections.Generic;
using System.Linq;
using UnityEngine;

/// <summary>
/// Provides access to the baby's inventory.
/// </summary>
public class KnightInventory : CheckpointBehavior
{
    /// <summary>
    /// The default head game object. Thiw is what appears when there no head items.
    /// </summary>
    public GameObject defaultHead;

    /// <summary>
    /// The default body object. This is what appears when there are no body items.
    /// </summary>
    public GameObject defaultBody;

    /// <summary>
    /// The default weapon object. This is what appears when there are no weapon items.
    /// </summary>
    public GameObject defaultWeapon;

    /// <summary>
    /// The default shield object. This is what appears when there are no shield items.
    /// </summary>
    public GameObject defaultShield;

    /// <summary>
    /// Reference to the root of our bone hierarchy. This is used to preserve data
    /// when we re-instantiation our character's model.
    /// </summary>
    public Transform skeletonRoot;
    
    /// <summary>
    /// A material that can be applied to a skinned mesh from another prefab
    /// to preview it's look without having to instantiate it (causing lots of
    /// problems with materials).
    /// </summary>
    public Material previewMaterial;

    /// <summary>
    /// How many chances to give failing.
    /// </summary>
    public int lives = 1;

    /// <summary>
    /// How long your remaining life has to start at.
    /// </summary>
    public float initialLifeTime = 10;

    /// <summary>
    /// Maximum life time before beginning to doll.
    /// </summary>
    public float maxLifetime = 10;

    /// <summary>
    /// How many seconds a life item (such as a wind-up key gives you).
    /// </summary>
    public float lifeItemAdd = 5;

    /// <summary>
    /// How many seconds a successful action will add to the doll time.
    /// </summary>
    public float successfulActionAdd = 5;
    
    /// <summary>
    /// What attachments are currently active at what points. Should look like the actual setup.
    /// </summary>
    private ItemDatabase.ItemInfo[] activeAttachments = new ItemDatabase.ItemInfo[5];    
    
    /// <summary>
    /// What attachment points currently have stuff equipped inside them.
    /// </summary>
    private GameObject[] currentAttach = new GameObject[5];
    
    /// <summary>
    /// Reference to the transform of the point we're going to be spawning objects under.
    /// </summary>
    private Transform[] attachPoints = new Transform[5];

    
    /// <summary>
    /// Provides access to managing the default attachments.
    /// </summary>
    private GameObject[] defaultAttach = new GameObject[5];

    /// <summary>
    /// The backing fields hold negated values. Assign through this property, never through the
    /// field.
    /// </summary>
    private int coinCount
    {
        get
        {
            // Each count is stored negated in its backing field and negated again on read, so
            // callers always see the real value. Three coins are held as -3.
            return -cc;
        }
        set
        {
            cc = -value;
        }
    }
    private int cc;

    private int fairyCount
    {
        get
        {
            return -fc;
        }
        set
        {
            fc = -value;
        }
    }
    private int fc;

    private int bowlingCount
    {
        get
        {
            return -bc;
        }
        set
        {
            bc = -value;
        }
    }
    private int bc;

    private float lifetime;
    private bool collectedGear = false;
    private bool started = false;
    private float lastRealTime;

    private TrackObjectives trackObjectives;
    private bool levelHasHUD = false;

    private bool jumpAllowed = true;
    private bool doubleJumpAllowed = true;
    private bool wallJumpAllowed = true;
    private bool attackAllowed = true;
    private bool slideAllowed = true;
    private bool shieldAllowed = true;
    private bool swordEquippable = true;
    private bool shieldEquippable = true;
    private bool windDownEnabled = true;

    #region Checkpoints

    private int checkpointCoinCount
    {
        get
        {
            return -ccc;
        }
        set
        {
            ccc = -value;
        }
    }
    private int ccc;

    private int checkpointFairyCount
    {
        get
        {
            return -cfc;
        }
        set
        {
            cfc = -value;
        }
    }
    private int cfc;

    private int checkpointBowlingCount
    {
        get
        {
            return -cbc;
        }
        set
        {
            cbc = -value;
        }
    }
    private int cbc;

    private float checkpointLifetime;
    private bool checkpointCollectedGear;

    private bool checkpointJumpAllowed = true;
    private bool checkpointDoubleJumpAllowed = true;
    private bool checkpointWallJumpAllowed = true;
    private bool checkpointAttackAllowed = true;
    private bool checkpointSlideAllowed = true;
    private bool checkpointShieldAllowed = true;
    private bool checkpointSwordEquippable = true;
    private bool checkpointShieldEquippable = true;
    private bool checkpointWindDownEnabled = true;

    private ItemDatabase.ItemInfo[] checkpointActiveAttachments = new ItemDatabase.ItemInfo[5];
    private GameObject[] checkpointCurrentAttach = new GameObject[5];

    #endregion

    #region Public Accessors

    public bool JumpAllowed
    {
        get
        {
            return jumpAllowed;
        }
        set
        {
            jumpAllowed = value;
        }
    }

    public bool DoubleJumpAllowed
    {
        get
        {
            return doubleJumpAllowed;
        }
        set
        {
            doubleJumpAllowed = value;
        }
    }
    
    public bool WallJumpAllowed
    {
        get
        {
            return wallJumpAllowed;
        }
        set
        {
            wallJumpAllowed = value;
        }
    }

    public bool AttackAllowed
    {
        get
        {
            return attackAllowed;
        }
        set
        {
            attackAllowed = value;
        }
    }
    
    public bool SlideAllowed
    {
        get
        {
            return slideAllowed;
        }
        set
        {
            slideAllowed = value;
        }
    }

    public bool ShieldAllowed
    {
        get
        {
            return shieldAllowed;
        }
        set
        {
            shieldAllowed = value;
        }
    }

    public bool SwordEquippable
    {
        get
        {
            return swordEquippable;
        }
        set
        {
            swordEquippable = value;
        }
    }

    public bool ShieldEquippable
    {
        get
        {
            return shieldEquippable;
        }
        set
        {
            shieldEquippable = value;
        }
    }

    public bool WindDownEnabled
    {
        get
        {
            return windDownEnabled;
        }
        set
        {
            windDownEnabled = value;
        }
    }

    public float RemainingLife
    {
        get
        {
            return lifetime;
        }
    }

    public float MaxLife
    {
        get
        {
            return maxLifetime;
        }
    }

    public int CoinCount
    {
        get
        {
            return coinCount;
        }
        set
        {
            coinCount = value;
        }
    }

    public int FairyCount
    {
        get
        {
            return fairyCount;
        }
    }

    public bool CollectedSecret
    {
        get
        {
            return collectedGear;
        }
    }

    public bool TimeOver
    {
        get
        {
            return lifetime < 0;
        }
    }

    public float TimeOverDuration
    {
        get
        {
            return 0.0f;
        }
    }

    public bool LifeCountdownStarted
    {
        get
        {
            return started;
        }
    }

    #endregion

    #region Public Methods

    public void BeginLifeCountdown()
    {
        started = true;
    }

    public void StopLifeCountdown()
    {
        started = false;
    }

    #endregion

    /// <summary>
    /// Sets up the counters, life time and attachment points.
    /// </summary>
    private void Start()
    {        
        intance = this;
        // No coins collected at start.
        coinCount = 0;
        fairyCount = 0;
        collectedGear = false;
        lifetime = initialLifeTime;

        // Slot indices must match the ItemDatabase.AttachPoint values. InventoryChanged clears
        // AttachPoint.Weapon and then writes index 2, and Shield and then 3.
        defaultAttach[0] = defaultHead;
        defaultAttach[1] = defaultBody;
        defaultAttach[2] = defaultWeapon;
        defaultAttach[3] = defaultShield;
        defaultAttach[4] = null;

        // Initialize the attach point references and current attachments
        // to the defaults. These will change when we change items.
        for (int i = 0; i < 5; ++i)
        {
            currentAttach[i] = defaultAttach[i];

            if (defaultAttach[i] != null)
            {
                // Each item socket is the default object's parent, so defaults must sit under
                // their socket in the scene. Slot 4 has no default and uses this transform.
                attachPoints[i] = defaultAttach[i].transform.parent;
            }
            else
            {
                attachPoints[i] = transform;
            }
        }

        // Needs attachPoints and defaultAttach filled above. The hit records are created only
        // afterwards.
        InventoryChanged();

        timeOverHit = new HitRecord(gameObject, HitRecord.HitType.TimeOver);
        timeDepletedHit = new HitRecord(gameObject, HitRecord.HitType.TimeDepleted);
        levelHasHUD = Singleton<HUDManager>.Exists;
    }

    /// <summary>
    /// Reacts to inventory changes and updates the wind-down timer.
    /// </summary>
    private void Update()
    {
        if (test.intance.takePlayershowT)
        {
            // InventoryChanged runs before the flag is cleared. While takePlayershowT is still
            // true it reads items from test.intance.itemsmyKey instead of owned items.
            this.InventoryChanged();
            test.intance.takePlayershowT = false;
            // Only the attachment arrays are snapshotted here. Counters, lifetime and ability
            // flags keep their last checkpoint values.
            SaveCheckPoint();
        }
        else if (test.intance.takePlayershowownT) {
            this.InventoryChanged();
            test.intance.takePlayershowownT = false;
            SaveCheckPoint();
        }


        // Update wind up
        if (started == true && windDownEnabled == true)
        {
            if (lifetime > 0)
            {
                lifetime = Mathf.Max(lifetime - Time.deltaTime, 0);
                lastRealTime = Time.realtimeSinceStartup;
                // The depleted hit fires only on the frame lifetime is clamped to exactly 0. The
                // next frame's real-time step takes it below 0 unless the countdown is stopped or
                // wind-down disabled in between.
                if (lifetime == 0)
                {
                    gameObject.SendMessage("Hit", timeDepletedHit);
                }
            }
            else
            {
                // After reaching 0 the drain switches to unscaled real time, so it keeps running
                // while Time.timeScale is 0 or slowed. lastRealTime is refreshed on every positive
                // frame, so the first real-time step covers only the time since that frame.
                lifetime -= Time.realtimeSinceStartup - lastRealTime;
                lastRealTime = Time.realtimeSinceStartup;
            }
        }
        // This check sits outside the started/windDown test, so Death sends the time-over hit on
        // every frame while lifetime stays negative, not just once.
        if (lifetime < 0)
        {
            Death();
        }

        // Update HUD.
        if (levelHasHUD)
        {
            // maxLifetime must be nonzero. With lifetime 5 and max 10 the gear shows 0.5, and a
            // negative lifetime gives a negative ratio.
            float aliveRatio = RemainingLife / MaxLife;
            Singleton<HUDManager>.Instance.UpdateWindUpGear(aliveRatio);
        }
    }

    /// <summary>
    /// Signals that the player has triggered a successful event.
    /// </summary>
    public void ActionSuccessful()
    {
        // Clamped to maxLifetime. With lifetime 7, add 5 and max 10, the result is 10, not 12. A
        // negative lifetime of -0.3 recovers to 4.7.
        lifetime = Mathf.Min(lifetime + successfulActionAdd, maxLifetime);
    }

    /// <summary>
    /// Gets a life item. Called by the wind-up key.
    /// </summary>
    public void ForxueTiaosc()
    {
        // Same refill and clamp as the WindUpKey hit.
        lifetime = Mathf.Min(lifetime + lifeItemAdd, maxLifetime);
    }

    /// <summary>
    /// This is used by the player to react to item hits and various
    /// other events.
    /// </summary>
    /// <param name="type">The type of the event.</param>
    public void ReceivedHit(HitRecord.HitType type)
    {
        if (type == HitRecord.HitType.WindUpKey)
        {
            // Plus one life.
            lifetime = Mathf.Min(lifetime + lifeItemAdd, maxLifetime);
        }
        else if (type == HitRecord.HitType.Coin)
        {
            // Counts are raised before the TrackObjectives block below, so it receives the new
            // value.
            coinCount++;
        }
        else if (type == HitRecord.HitType.Fairy)
        {
            fairyCount++;
        }
        else if (type == HitRecord.HitType.Bowling)
        {
            bowlingCount++;
        }
        else if (type == HitRecord.HitType.Gear)
        {
            collectedGear = true;
            // Uses AchievementUnlocker and GameProgression without an Exists check, unlike
            // TrackObjectives below.
            Singleton<AchievementUnlocker>.Instance.GotSecret(Singleton<GameProgression>.Instance.GetCurrentLevel(), true);
        }
        
        if (Singleton<TrackObjectives>.Exists)
        {
            if (type == HitRecord.HitType.Coin)
            {
                Singleton<TrackObjectives>.Instance.SetCoinCount(coinCount);
            }
            else if (type == HitRecord.HitType.Fairy)
            {
                Singleton<TrackObjectives>.Instance.SetFairyCount(fairyCount);
            }
            else if (type == HitRecord.HitType.Bowling)
            {
                Singleton<TrackObjectives>.Instance.SetBowlingCount(bowlingCount);
            }
        }
    }

    private HitRecord timeOverHit;
    private HitRecord timeDepletedHit;

    /// <summary>
    /// Executes when the player runs out of time.
    /// </summary>
    private void Death()
    {
        // SendMessage without options requires a receiver for "Hit" on this object.
        gameObject.SendMessage("Hit", timeOverHit);
    }

    /// <summary>
    /// This attaches an item to the given part of the babys model.
    /// If the item is null, it reverts the character back to the
    /// default for that point (make sure it's active).
    /// </summary>
    /// <param name="point">The point to attach the object to.</param>
    /// <param name="item">The item to attach. If this is null, the default will become active.</param>
    private void AttachObject(ItemDatabase.AttachPoint point, GameObject item)
    {
        // Destory the attachment at point we were using already.
        // If what's there is the default attachment for that point, just set inactive.
        // We also check for null and default, since shield attachments use the former as "none equipped" and the latter as an empty item.
        // It makes changing the sword more reliable.
        if (currentAttach[((int)point)] != null && currentAttach[((int)point)] != defaultAttach[((int)point)])
        {
            Logger.Log("Destroying " + currentAttach[((int)point)].name);
            currentAttach[((int)point)].SendMessage("Shutdown", null, SendMessageOptions.DontRequireReceiver);
            if (Singleton<CheckpointRegistry>.Exists)
            {
                    // With CheckpointRegistry present, destruction goes through it:
                    // ForceDestroyObj when Xiezhucishu <= 0, otherwise DestroyObject.
                    if (TimeManager.intance.Xiezhucishu <= 0)
                    {
                        Singleton<CheckpointRegistry>.Instance.ForceDestroyObj(currentAttach[((int)point)]);
                    }
                    else
                    {
                        Singleton<CheckpointRegistry>.Instance.DestroyObject(currentAttach[((int)point)]);
                    }
            }
            else
            {
                Destroy(currentAttach[((int)point)]);
            }
            currentAttach[((int)point)] = defaultAttach[((int)point)];
        }
        else if(defaultAttach[((int)point)] != null)
        {
            defaultAttach[((int)point)].SetActive(false);
        }
        
        currentAttach[((int)point)] = null;

        if (item != null)
        {
            // The new item snaps to the socket with identity local transform. attachPoints must be
            // filled in Start before this runs.
            item.transform.parent = attachPoints[((int)point)];
            item.transform.localPosition = Vector3.zero;
            item.transform.localRotation = Quaternion.identity;
            item.transform.localScale = Vector3.one;

            currentAttach[((int)point)] = item;

            
        }
        else
        {
            // Revert to default item.
            if (defaultAttach[((int)point)] != null)
            {
                defaultAttach[((int)point)].SetActive(true);
            }
            currentAttach[((int)point)] = defaultAttach[((int)point)];
        }
    }

    /// <summary>
    /// Spawns an attachment that is to be equipped by the player.
    /// </summary>
    /// <param name="attach">The attachment that is to be spawned.</param>
    private void SpawnAttachment(ItemDatabase.ItemInfo attach)
    {
        // The check compares ItemInfo references. Equipping the item that is already active never
        // re-instantiates it.
        if (activeAttachments[((int)attach.attachInfo.attachPoint)] != attach)
        {
            GameObject attachObject = null;
            if (attach.attachInfo.prefab != null)
            {
                // With no prefab, attachObject stays null, so AttachObject shows the default while
                // the item is still recorded as active.
                attachObject = InstantiateSkinned(attach.attachInfo.prefab);
                if(Singleton<CheckpointRegistry>.Exists) {
                    Singleton<CheckpointRegistry>.Instance.RegisterRawObject(attachObject);
                }
            }

            activeAttachments[((int)attach.attachInfo.attachPoint)] = attach;

            AttachObject(attach.attachInfo.attachPoint, attachObject);
        }
    }

    /// <summary>
    /// Removes an attached item from the character.
    /// </summary>
    /// <param name="attach">The attachment to remove.</param>
    private void RemoveAttachment(ItemDatabase.ItemInfo attach)
    {
        AttachObject(attach.attachInfo.attachPoint, null);

        activeAttachments[((int)attach.attachInfo.attachPoint)] = null;
    }

    /// <summary>
    /// Removes a point from an attachment. This is called when the inventory
    /// model is being changed (via editor) to ensure that any old bits of stuff
    /// stay attached.
    /// </summary>
    /// <param name="point">The point to clear.</param>
    public void ClearAttachment(ItemDatabase.AttachPoint point)
    {
        AttachObject(point, null);

        activeAttachments[((int)point)] = null;
    }

    /// <summary>
    /// Determines if the default attachment at the specified point is active.
    /// </summary>
    /// <param name="point">The point to check.</param>
    /// <returns>True if the default attachment at the specified point is active and false otherwise.</returns>
    public bool AttachmentEquipped(ItemDatabase.AttachPoint point)
    {
        // The point must have a default object, and index 4 has none. The result is true while the
        // default is showing, meaning no item is worn there.
        return defaultAttach[((int)point)].activeSelf;
    }

    /// <summary>
    /// Equips an item. This does not save the item. Load takes care of that so make sure
    /// to save your equipment before exiting.
    /// </summary>
    /// <param name="item">The item to equip.</param>
    public void Equip(string item)
    {
        ItemDatabase itemDatabase = Singleton<ItemDatabase>.Instance;
        ItemDatabase.ItemInfo attach = itemDatabase.LoadAndGet(item);
        if (attach != null && attach.attachInfo != null)
        {
            SpawnAttachment(attach);
        }
    }
    
    /// <summary>
    /// Checks if an item is equipped to the character.
    /// </summary>
    /// <param name="item">The item to look for.</param>
    /// <returns>True if this item is currently worn, false otherwise.</returns>
    public bool IsEquipped(string item)
    {
        bool itemFound = false;
        for (int i = 0; i < activeAttachments.Length; i++)
        {
            // Matches by item name, not by ItemInfo reference.
            if (activeAttachments[i] != null && activeAttachments[i].name == item)
            {
                itemFound = true;
                break;
            }
        }
        return itemFound;
    }

    /// <summary>
    /// Unequips an item. This does not save the item. Load takes care of that so make sure
    /// to save your equipment before exiting.
    /// </summary>
    /// <param name="item">The item to unequip.</param>
    public void Unequip(string item)
    {
        ItemDatabase itemDatabase = Singleton<ItemDatabase>.Instance;
        ItemDatabase.ItemInfo attach = itemDatabase.LoadAndGet(item);
        if (attach != null && attach.attachInfo != null)
        {
            RemoveAttachment(attach);
        }
    }

    /// <summary>
    /// Adjust the appearance of the item so that it appears unowned.
    /// </summary>
    /// <param name="item">The item to adjust</param>
    private void SetAttachmentAsPreview(string item)
    {
        ItemDatabase itemDatabase = Singleton<ItemDatabase>.Instance;
        ItemDatabase.ItemInfo attach = itemDatabase.Get(item);
        if (attach != null && attach.attachInfo != null)
        {
            int index = (int)attach.attachInfo.attachPoint;
            if (activeAttachments[index] == attach)
            {
                GameObjectUtil.IterateChildren(currentAttach[index], 
                    delegate(GameObject go)
                    {
                        Renderer mesh = go.GetComponent<Renderer>();

                        if (mesh != null)
                        {
                            // Accessing mesh.material gives this renderer its own material
                            // instance. The texture is saved because CopyPropertiesFromMaterial
                            // would overwrite it with the preview's.
                            Texture tex = mesh.material.mainTexture;

                            mesh.material.shader = previewMaterial.shader;
                            mesh.material.CopyPropertiesFromMaterial(previewMaterial);
                            mesh.material.mainTexture = tex;
                        }
                    }, true); 
            }
        }
    }

    /// <summary>
    /// Makes sure the item has it's default appearance.
    /// </summary>
    /// <param name="item">The item to check.</param>
    public void SetAttachmentAsOwned(string item)
    {
        ItemDatabase itemDatabase = Singleton<ItemDatabase>.Instance;
        ItemDatabase.ItemInfo attach = itemDatabase.LoadAndGet(item);
        if (attach != null && attach.attachInfo != null)
        {
            int index = (int)attach.attachInfo.attachPoint;
            if (activeAttachments[index] == attach)
            {
                // Removing first clears activeAttachments, so SpawnAttachment makes a fresh
                // instance and drops any preview material.
                RemoveAttachment(attach);
                SpawnAttachment(attach);
            }
        }
    }

    /// <summary>
    /// Attaches an object to a named bone within our bone hierarchy.
    /// </summary>
    /// <param name="obj">The object to attach to the bone.</param>
    /// <param name="boneName">The name of the bone.</param>
    /// <returns>Whether the object could be attached or not.</returns>
    public bool AttachToNamedBone(Transform obj, string boneName)
    {
        Transform child = GameObjectUtil.FindChildByNameRecursive(skeletonRoot, boneName);
        if (child)
        {
            obj.parent = child;
            obj.localPosition = Vector3.zero;
            obj.localScale = Vector3.one;
            obj.localRotation = Quaternion.identity;
        }
        return child != null;
    }
    
    private GameObject InstantiateSkinned(GameObject prefab)
    {        
        // We can't copy bone data with MonoBehaviour.Instantiate(), we must
        // parent the weapon under this character's skeleton, otherwise it
        // won't animate correctly.
        GameObject attachObject = MonoBehaviour.Instantiate(prefab, Vector3.zero,
            Quaternion.identity) as GameObject;
        
        SkinnedMeshRenderer[] meshes =
            attachObject.GetComponentsInChildren<SkinnedMeshRenderer>();
        int numMeshes = meshes.Length;
        List<Transform> ourBones = new List<Transform>();

        if (numMeshes > 0)
        {
            for (int m = 0; m < numMeshes; ++m)
            {
                SkinnedMeshRenderer mesh = meshes[m];

                // Each mesh is lifted to the prefab root first, so it survives when its original
                // bones are destroyed below.
                if (mesh.transform != attachObject.transform)
                {
                    mesh.transform.parent = attachObject.transform;
                }

                int numBones = mesh.bones.Length;
                Transform[] bones = mesh.bones;
                Transform[] patchedBones = new Transform[numBones];

                for (int b = 0; b < numBones; ++b)
                {
                    if (bones[b] == null)
                    {
                        continue;
                    }
                    if (bones[b].name == null)
                    {
                        continue;
                    }

                    // Bones are matched to the character's skeleton by name only. Null bones leave
                    // a null slot in patchedBones.
                    patchedBones[b] = GameObjectUtil.FindChildByNameRecursive(skeletonRoot, bones[b].name);

                    if (patchedBones[b] == null)
                    {                        
                        Logger.Log("Bone couldn't be matched to skeleton: " + bones[b].name);
                        // An unmatched bone keeps the prefab's own transform, and that transform
                        // is not destroyed.
                        patchedBones[b] = bones[b]; // Preserve the old one for safety/continuity.
                    }
                    else
                    {
                        // This might need to be updated. If we have mesh settings or anything else for the bone,
                        // we may want to propagate the data.
                        // Now, you may be wondering why this is done. We can't access other object's bones without
                        // copying them. This must be performed else we'll have broken transforms.
                        // Also it helps to keep our hierarchy flat.
                        ourBones.Add(bones[b]);
                    }
                }

                mesh.bones = patchedBones;

                // Now we can clean up.
                for (int b = 0; b < ourBones.Count; ++b)
                {
                    // Matched prefab bones are destroyed once the mesh points at the skeleton,
                    // unless the bone is the mesh's own object.
                    if (ourBones[b].gameObject != mesh.gameObject)
                    {
                        Destroy(ourBones[b].gameObject);
                    }
                }
                ourBones.Clear();
            }
        }

        // Apply our layer to every child.
        GameObjectUtil.IterateChildren(attachObject,
           delegate(GameObject obj)
           {
               // Every child takes the character's layer, so it renders and collides like the
               // character.
               obj.layer = gameObject.layer;
           }
        , true);
 

        return attachObject;
    }

    /// <summary>
    /// Handles changes to the player's inventory. Like when an item
    /// is added or removed.
    /// </summary>
    public void InventoryChanged()
    {
        // Weapon and shield are always torn down, and their defaults are hidden, before reloading.
        // If no owned item fills them they stay empty. Head and body are not cleared, and
        // SpawnAttachment skips any item that is already active.
        ClearAttachment(ItemDatabase.AttachPoint.Weapon);
        currentAttach[2] = null;
        activeAttachments[2] = null;
        defaultWeapon.SetActive(false);

        ClearAttachment(ItemDatabase.AttachPoint.Shield);
        currentAttach[3] = null;
        activeAttachments[3] = null;
        defaultShield.SetActive(false);

        InventoryManager invManager = Singleton<InventoryManager>.Instance;
        // This value is always replaced by the branch below.
        Dictionary<string, bool> items = invManager.GetOwnedItems();
        if (test.intance.takePlayershowT)
        {
            items = test.intance.itemsmyKey;
        }
        else {
            items = invManager.GetOwnedItems();
        }

        
        ItemDatabase itemDatabase = Singleton<ItemDatabase>.Instance;
        foreach (KeyValuePair<string, bool> v in items)
        {
            if (v.Value)
            {
                Logger.Log("Loading " + v.Key);

                // && binds tighter than ||. This reads as (sword in Fairy with Xiezhucishu <= 0)
                // or (sword, default shield, any "shield" key or the roll helm in Pacifist with
                // Xiezhucishu <= 0).
                if (v.Key.Contains("default_sword") && TimeManager.intance.Xiezhucishu <= 0 && test.intance.Teshuguanqia == "Fairy" ||((v.Key.Contains("default_sword") ||
                    v.Key.Contains("knt_shld_default") || v.Key.Contains("shield") || v.Key.Contains("helm_roll_kills_enemies")) && (TimeManager.intance.Xiezhucishu <= 0 && test.intance.Teshuguanqia == "Pacifist")))
                {
                    if (v.Key.Contains("helm_roll_kills_enemies"))
                    {
                            // For the roll helm, the item named by GM.intance.ItemGetKey at
                            // Player_assist.itemNowID[0] is also unequipped before the key is
                            // skipped.
                            Unequip(GM.intance.ItemGetKey[Player_assist.itemNowID[0]].Name);
                        continue;
                    }
                    continue;
                }

                ItemDatabase.ItemInfo attach = itemDatabase.LoadAndGet(v.Key);
                if (attach != null && attach.attachInfo != null)
                {
                    // A weapon item is skipped while swordEquippable is false, and a shield item
                    // while shieldEquippable is false. Every other point is always attached.
                    bool attachItem = !(attach.attachInfo.attachPoint == ItemDatabase.AttachPoint.Weapon && swordEquippable == false) && !
                        (attach.attachInfo.attachPoint == ItemDatabase.AttachPoint.Shield && shieldEquippable == false);

                    if (attachItem == true)
                    {
                        SpawnAttachment(attach);
                    }
                }
            }
        }

        Logger.Log("Attachments loaded.");
    }

    /// <summary>
    /// Shows the attachment at the attach point.
    /// </summary>
    /// <param name="attachPoint">The point to attach to.</param>
    public void ShowAttachment(ItemDatabase.AttachPoint attachPoint)
    {
        // Showing follows the same sword and shield equippable rules as InventoryChanged. Hiding
        // ignores them.
        bool doIt = !(attachPoint == ItemDatabase.AttachPoint.Weapon && swordEquippable == false) && !
            (attachPoint == ItemDatabase.AttachPoint.Shield && shieldEquippable == false);

        int index = (int)attachPoint;

        if (doIt == true && currentAttach[index] != null)
        {
            currentAttach[index].SetActive(true);
        }
    }

    /// <summary>
    /// Hides the attachment at the attach point.
    /// </summary>
    /// <param name="attachPoint">The point to attach to.</param>
    public void HideAttachment(ItemDatabase.AttachPoint attachPoint)
    {
        int index = (int)attachPoint;

        if (currentAttach[index] != null)
        {
            currentAttach[index].SetActive(false);
        }
    }

    /// <summary>
    /// Determines if the specified point is visible.
    /// </summary>
    /// <param name="attachPoint">The point to check.</param>
    /// <returns>True if the specified point is visible and false otherwise.</returns>
    public bool IsAttachmentVisible(ItemDatabase.AttachPoint attachPoint)
    {
        bool visible = false;

        int index = (int)attachPoint;

        if (currentAttach[index] != null)
        {
            visible = currentAttach[index].activeSelf;
        }

        return visible;
    }

    private void SaveCheckPoint()
    {
        for (int i = 0; i < this.activeAttachments.Length; i++)
        {
            this.checkpointActiveAttachments[i] = this.activeAttachments[i];
        }

        for (int j = 0; j < this.currentAttach.Length; j++)
        {
            this.checkpointCurrentAttach[j] = this.currentAttach[j];
        }
    }
    /// <summary>
    /// Saves the knight inventory's state to the given checkpoint
    /// register.
    /// </summary>
    public override void SaveState()
    {
        // Reaching a checkpoint refills the timer to maxLifetime before it is stored, so restoring
        // always starts with a full timer.
        this.lifetime = this.maxLifetime;
        this.checkpointLifetime = this.lifetime;
        this.checkpointCoinCount = this.coinCount;
        this.checkpointFairyCount = this.fairyCount;
        this.checkpointCollectedGear = this.collectedGear;
        this.checkpointBowlingCount = this.bowlingCount;

        this.checkpointJumpAllowed = this.jumpAllowed;
        this.checkpointDoubleJumpAllowed = this.doubleJumpAllowed;
        this.checkpointWallJumpAllowed = this.wallJumpAllowed;
        this.checkpointAttackAllowed = this.attackAllowed;
        this.checkpointSlideAllowed = this.slideAllowed;
        this.checkpointShieldAllowed = this.shieldAllowed;
        this.checkpointSwordEquippable = this.swordEquippable;
        this.checkpointShieldEquippable = this.shieldEquippable;
        this.checkpointWindDownEnabled = this.windDownEnabled;

        for (int i = 0; i < this.activeAttachments.Length; i++)
        {
            this.checkpointActiveAttachments[i] = this.activeAttachments[i];
        }

        for (int j = 0; j < this.currentAttach.Length; j++)
        {
            this.checkpointCurrentAttach[j] = this.currentAttach[j];
        }

    }

    /// <summary>
    /// Restores the knight inventory's state from the checkpoint
    /// register.
    /// </summary>
    public override void RestoreState()
    {
        this.lifetime = this.checkpointLifetime;
        this.coinCount = this.checkpointCoinCount;
        this.fairyCount = this.checkpointFairyCount;
        this.collectedGear = this.checkpointCollectedGear;
        this.bowlingCount = this.checkpointBowlingCount;

        this.jumpAllowed = this.checkpointJumpAllowed;
        this.doubleJumpAllowed = this.checkpointDoubleJumpAllowed;
        this.wallJumpAllowed = this.checkpointWallJumpAllowed;
        this.attackAllowed = this.checkpointAttackAllowed;
        this.slideAllowed = this.checkpointSlideAllowed;
        this.shieldAllowed = this.checkpointShieldAllowed;
        this.swordEquippable = this.checkpointSwordEquippable;
        this.shieldEquippable = this.checkpointShieldEquippable;
        this.windDownEnabled = this.checkpointWindDownEnabled;

        // Resets the real-time reference so the negative-time drain does not count the time that
        // passed before the restore.
        this.lastRealTime = Time.realtimeSinceStartup;

        if (Singleton<TrackObjectives>.Exists)
        {
            // Pushed directly because Update would only refresh the HUD, never the objective
            // counters.
            Singleton<TrackObjectives>.Instance.SetCoinCount(this.coinCount);
            Singleton<TrackObjectives>.Instance.SetFairyCount(this.fairyCount);
            Singleton<TrackObjectives>.Instance.SetBowlingCount(this.bowlingCount);
        }

        if (Singleton<HUDManager>.Exists)
        {
            float aliveRatio = this.RemainingLife / this.MaxLife;
            Singleton<HUDManager>.Instance.UpdateWindUpGear(aliveRatio);
        }

        for (int i = 0; i < this.checkpointActiveAttachments.Length; i++)
        {
            // Only slots whose saved item differs are reattached. The saved GameObject is
            // reparented as it is, and no new instance is spawned; a saved default is shown again.
            if (this.checkpointActiveAttachments[i] != this.activeAttachments[i])
            {
                this.activeAttachments[i] = this.checkpointActiveAttachments[i];
                AttachObject((ItemDatabase.AttachPoint)i, this.checkpointCurrentAttach[i] == this.defaultAttach[i] ? null : this.checkpointCurrentAttach[i]);
            }
        }
    }

    public static KnightInventory intance;
}
