using System.Collections.Generic;
using UnityEngine;

public class LevelSelectWorld : MonoBehaviour
{
	
	public enum Direction
	{
		Left,Right,Up,Down
	}
	
	public float changeSelectionTime = 0.5f;
	public float animateLineTime;

	public GameObject gateNodePrefab;
	public CameraDrag cameraDrag;
	public float lineZOffset;
    public LineRenderer trail;
	public LineRenderer trailOverlay;

    public AudioSet unlockTrailSFX;

    public bool Animating
    {
        get
        {
            // Update sets motionStartTime back to 0 when the move ends.
            return motionStartTime > 0;
        }
    }

    public LevelSelectChangeSelectedLevel FocusUIBridge { get { return focusBridge; } set { focusBridge = value; } }

	private int currentIndex = -1;
	private float motionStartTime;
	private string pendingLevel;
	private Vector3 motionStartPosition;
	private List<Transform> objectsToSort;
	private List<Transform> trailNodes;
    private Spline trailSpline;
	private string lastUnlockedLevel;
	private float unlockAnimationElapsed;
	private bool hasTransitionController;
	private bool playSound;
	private Dictionary<string, int> levelIndexMap = new Dictionary<string, int>();
	private Dictionary<string, int> levelTrailNodeMap = new Dictionary<string, int>();
	private LevelSelectChangeSelectedLevel focusBridge;

    /// <summary>
    /// This is used by the UI bridge to change the selected level.
    /// </summary>
	public void SelectLevel(string levelName)
	{
		// Ignored while a level start is pending, and for unknown names.
		if (pendingLevel == null)
		{
			int index = -1;
			if (levelIndexMap.TryGetValue(levelName, out index))
			{
				SelectLevelIndex(index);
			}
		}
	}
	
	/// <summary>
	/// Order matters: SelectLevel ignores calls once pendingLevel is set, so the selection must
	/// happen first.
	/// </summary>
	public void SelectLevelAndStart(string levelName)
	{
		SelectLevel(levelName);
		pendingLevel = levelName;
	}

    public void StartLevel(string levelName)
    {
        pendingLevel = levelName;
    }

    public void StartCurrent()
    {
        // Expects a current selection; with currentIndex at -1 the list lookup throws.
        LevelSelectParams selector = objectsToSort[currentIndex].GetComponentInChildren<LevelSelectParams>();
        if (selector)
        {
            selector.Clicked();
        }
    }

	/// <summary>
	/// Used by the UI to focus and defocus.
	/// </summary>
	public void SetFocused(bool focused)
	{
        if( currentIndex > -1 && objectsToSort != null && currentIndex < objectsToSort.Count)
        {
            //Defocus/focus via the level selector params on the level object.
            LevelSelectParams selector = objectsToSort[currentIndex].GetComponentInChildren<LevelSelectParams>();
            if( selector )
            {
                selector.SetSelected( focused );
            }

            //Let the focusable level button know its focused too.
            FocusableLevelButton button = objectsToSort[currentIndex].GetComponentInChildren<FocusableLevelButton>( );
            if( button )
            {
                if( focused )
                {
                    button.Focus(Focusable.Direction.None);
                }
                else
                {
                    button.Defocus(Focusable.Direction.None);
                }
            }
        }
	}

	/// <summary>
	/// Gets the last unlocked level as determined by UpdateLockStatus.
	/// </summary>
	/// <returns></returns>
	public string GetLastUnlockedLevel()
	{
		if (lastUnlockedLevel == null)
		{
			UpdateLockStatus();
		}
		return lastUnlockedLevel;
	}

    /// <summary>
    /// Sorts through the level buttons, checks the save data, unlocks the appropriate locked levels
    /// and instructs the LevelSelectParams for each level to update for appropriate prices/cost on locked levels.
    /// </summary>
    public void UpdateLockStatus()
    {
        // The first pass finds the last unlocked normal level in sorted order and the highest
        // world among unlocked levels. Every level then updates against that world.
        int highestWorldUnlocked = 0;
        string lastLevel = null;
        for (int i = 0; i < objectsToSort.Count; i++)
        {
            LevelSelectParams levelSelectParams = objectsToSort[i].GetComponentInChildren<LevelSelectParams>();
            if (levelSelectParams && !levelSelectParams.Locked && levelSelectParams.IsNormalLevel)
            {
                lastLevel = levelSelectParams.LevelName;
                if (levelSelectParams.World > highestWorldUnlocked)
                {
                    highestWorldUnlocked = levelSelectParams.World;
                }
            }
        }

        for (int i = 0; i < objectsToSort.Count; i++)
        {
            LevelSelectParams levelSelectParams = objectsToSort[i].GetComponentInChildren<LevelSelectParams>();
            if (levelSelectParams)
            {
                levelSelectParams.UpdateLockStatus(highestWorldUnlocked);
            }
        }
        // If the last unlocked level is unchanged, the overlay snaps to full length. Otherwise, with
        // a level unlocked, the unlock animation is armed for animateLineTime, together with its
        // sound.
        if (lastUnlockedLevel == lastLevel && lastLevel != null)
        {
            BuildTrail(trailOverlay, levelTrailNodeMap[lastLevel], levelTrailNodeMap[lastLevel], 0);
        }
        else if (lastLevel != null)
        {
            unlockAnimationElapsed = animateLineTime;
            playSound = true;
        }
        lastUnlockedLevel = lastLevel;
    }

    /// <summary>
    /// Indicates if the selector can move to a level with the given name.
    /// </summary>
    /// <param name="levelName">the name of the level to check</param>
    /// <returns>True indicating the selection can move to the given level. False, otherwise.</returns>
	public bool CanSelectLevel(string levelName)
	{
		// The indexer throws KeyNotFoundException for an unknown name, unlike SelectLevel.
		return CanSelectLevel(levelIndexMap[levelName]);
	}

	/// <summary>
	/// Moves the selection to the given level index. We need to:
	/// 
	/// #. Determine if it can be selected; if not, step one level closer to the current one and try again.
	/// #. Defocus the current level, focus the new one and begin the camera animation.
	/// </summary>
	private void SelectLevelIndex(int targetIndex)
	{
		// If the target cannot be selected, this retries one step closer to the current index
		// until it is adjacent. Example: from current 2, target 6 tries 6, 5, 4 and 3 and takes
		// the first selectable one; if none is, the selection stays at 2.
		if (targetIndex > -1 && targetIndex != currentIndex)
		{
			if (CanSelectLevel(targetIndex))
			{
				DefocusCurrent();
				currentIndex = targetIndex;
				// A move started while Time.time is still 0 leaves motionStartTime at 0, so Update
				// skips the camera animation.
				motionStartTime = Time.time;
				motionStartPosition = cameraDrag.transform.position;
				FocusCurrent();
			}
			else if (Mathf.Abs(targetIndex - currentIndex) > 1)
			{
				int newTarget = targetIndex > currentIndex ? targetIndex - 1 : targetIndex + 1;
				SelectLevelIndex(newTarget);
			}
		}
	}
	
	private bool CanSelectLevel(int index)
	{
		bool canSelect = false;
		if (index >= 0 && index < objectsToSort.Count)
		{
			LevelSelectParams selectParams = objectsToSort[index].GetComponentInChildren<LevelSelectParams>();
			if (selectParams)
			{
				int crestsNeeded = selectParams.RequiredCrests;
				// && binds tighter than ||. Tournaments are always selectable; other levels must
				// be unlocked and need either no crests or no more than ObjectivesComplete.
				if( selectParams.IsTournament || !selectParams.Locked && ( crestsNeeded == 0 || crestsNeeded <= Singleton<ObjectivesManager>.Instance.ObjectivesComplete  ) )
                {
					canSelect = true;
				}
			}
		}
		return canSelect;
	}

    /// <summary>
    /// Does all the level sorting, gating node generation and trail data calculation:
    /// 
    /// #. Put all children into a sortable container
    /// #. Alphabetically sort
    /// #. Walk up the level list and insert gate objects as we hit gating levels
    /// #. Keep a separate list of the levels we can try to stick the trail to
    /// #. Create the spline and build it the first time.
    /// </summary>
	private void Awake()
	{
		objectsToSort = new List<Transform>(transform.childCount);

		foreach (Transform childTransform in transform)
		{
			objectsToSort.Add(childTransform);
		}

		AlphanumComparator.AlphanumComparator comparator = new AlphanumComparator.AlphanumComparator();
		// All index maps and neighbour searches rely on this order of child names, so renaming a
		// child moves its level.
		objectsToSort.Sort(delegate(Transform sortOne, Transform sortTwo) {
			return comparator.Compare(sortOne.name, sortTwo.name);
		});

		trailNodes = new List<Transform>(objectsToSort.Count);
		for (int i = 0; i < objectsToSort.Count; i++)
		{
			Transform curItem = objectsToSort[i];
			LevelSelectParams sparams = curItem.GetComponentInChildren<LevelSelectParams>();
			if (sparams && !(sparams.IsGate || sparams.IsConstruction))
			{
				// Gates and construction entries get no index. If a name is duplicated, the later
				// index overwrites the earlier one after the assert.
				Logger.Assert(!levelIndexMap.ContainsKey(sparams.LevelName), "Duplicate level name in map: " + sparams.LevelName);
				levelIndexMap[sparams.LevelName] = i;
				if (sparams && sparams.RequiredCrests > 0 && i > 0)
				{
					//Generate a gate node
					GameObject gateNode = Instantiate(gateNodePrefab) as GameObject;
					gateNode.transform.parent = curItem.parent;
					gateNode.transform.position = objectsToSort[i].position;
					gateNode.transform.localScale = Vector3.one;
					gateNode.transform.localRotation = Quaternion.identity;
					gateNode.name = curItem.name + " - Gate";
					// The gate after the child named "16" becomes a Construction node.
					if (curItem.name == "16")
					{
						gateNode.GetComponent<LevelSelectParams>().levelType = LevelSelectParams.LevelType.Construction;                        
					}

					LevelSelectParams selectParams = gateNode.GetComponentInChildren<LevelSelectParams>();

					selectParams.LevelName = sparams.LevelName;
					selectParams.World = sparams.World;

					// The gate goes right after its level, and i++ skips it, so it is never
					// indexed or put on the trail. curItem still names the level for the trail
					// check below.
					objectsToSort.Insert(i + 1, gateNode.transform);
					i++;
				}
			}

			// Trail nodes are children without LevelSelectParams plus normal levels.
			// levelTrailNodeMap stores trail indices, which differ from objectsToSort indices once
			// entries are skipped.
			if (!sparams || (sparams && sparams.IsNormalLevel))
			{
				if (sparams)
				{
					levelTrailNodeMap[sparams.LevelName] = trailNodes.Count;
				}
				trailNodes.Add(curItem);
			}
		}

		trailSpline = new Spline();
		trailSpline.Reset();

		Vector2 controllIn = new Vector2(0.0f, 1.0f);
		for (int i = 0; i < trailNodes.Count; i++)
		{
			// Times are i/count, so with 5 nodes the points sit at 0, 0.2 and so on up to 0.8. The
			// last node is never placed at 1.
			trailSpline.AddPoint(trailNodes[i].position, trailNodes[i].rotation, (float)i/(float)trailNodes.Count, controllIn, Spline.NodeOptions.None);
		}
		trailSpline.StartInterpolation(Spline.RotationMode.NoRotation, Spline.WrapMode.Once);

		BuildTrail(trail, trailNodes.Count, trailNodes.Count, 0);
	}

	/// <summary>
	/// Creates trail spline between two nodes.
	/// </summary>
	private void BuildTrail(LineRenderer line, int lastIndex, int nextIndex, float percentToNext)
	{
		int diff = nextIndex - lastIndex;
		// Node k sits at spline time k/count, which is vertex k*lineVertsPerConnection. vertCount
		// therefore stops at lastIndex plus a fraction of the next segment. Example: 5 nodes, 10
		// verts per connection, last 2, next 3 and percent 0.5 give 25 vertices sampled from t 0
		// to 0.48.
		int vertCount = lastIndex * lineVertsPerConnection + (int)(percentToNext * diff * lineVertsPerConnection);
		int totalCount = trailNodes.Count * lineVertsPerConnection;
		line.SetVertexCount(vertCount);
		for (int i = 0; i < vertCount; i++)
		{
			Vector3 position = trailSpline.GetHermiteAtTime((float)i/((float)(totalCount)));
			position.z = position.z + lineZOffset;
			line.SetPosition(i, position);
		}
	}

    public int lineVertsPerConnection = 10;

    /// <summary>
    /// Finds which level has not been completed yet. This is used to set which level is selected by default.
    /// If no level needs to be completed, we defer to the first one.
    /// </summary>
	private void Start()
	{
		// The default selection is the first normal level whose CompleteLevel objective is not
		// done. lastUnlockedLevel ends as the last unlocked normal level in list order.
		hasTransitionController = Singleton<CameraTransitionController>.Exists;
		bool levelSelected = false;
		for (int i = 0; i < objectsToSort.Count; i++)
		{
			LevelSelectParams selectParams = objectsToSort[i].GetComponentInChildren<LevelSelectParams>();
			if (selectParams)
			{
				selectParams.CameraController = cameraDrag;
				if (!levelSelected && selectParams.IsNormalLevel && !Singleton<InventoryManager>.Instance.GetLevelObjectiveComplete(selectParams.LevelName, ObjectivesManager.ObjectiveType.CompleteLevel))
				{
					SelectLevel(selectParams.LevelName);
					levelSelected = true;
				}
				if (!selectParams.Locked && selectParams.IsNormalLevel)
				{
					lastUnlockedLevel = selectParams.LevelName;
				}
			}
		}
		
		if (!levelSelected)
		{
			// Needs at least one child; with none, index 0 throws.
			LevelSelectParams selectParams = objectsToSort[0].GetComponentInChildren<LevelSelectParams>();
			if (selectParams)
			{
				SelectLevel(selectParams.LevelName);
			}
		}
		FocusCurrent();
	}

	/// <summary>
	/// This and FocusCurrent do nothing while currentIndex is -1.
	/// </summary>
	private void DefocusCurrent()
	{
		if (currentIndex > -1)
		{
			LevelSelectParams currentSelected = objectsToSort[currentIndex].GetComponentInChildren<LevelSelectParams>();
			if (currentSelected)
			{
				currentSelected.SetSelected(false);
			}

			FocusableLevelButton button = objectsToSort[currentIndex].GetComponentInChildren<FocusableLevelButton>();
			if (button)
			{
				button.Defocus(Focusable.Direction.None);
			}
		}
	}

	private void FocusCurrent()
	{
		if (currentIndex > -1)
		{
			LevelSelectParams currentSelected = objectsToSort[currentIndex].GetComponentInChildren<LevelSelectParams>();
			if (currentSelected)
			{
				currentSelected.SetSelected(true);
			}

			FocusableLevelButton button = objectsToSort[currentIndex].GetComponentInChildren<FocusableLevelButton>();
			if (button)
			{
				button.Focus(Focusable.Direction.None);
			}
		}
	}

    /// <summary>
    /// Finds the previous normal level in relation to the given level.
    /// </summary>
    /// <param name="levelName">The given level.</param>
    /// <returns>The previous normal level, null if none found.</returns>
	private string GetPreviousLevel(string levelName)
	{
		string level = null;
		int levelIndex = 0;
		if (levelIndexMap.TryGetValue(levelName, out levelIndex))
		{
			// Searches by objectsToSort index, so gates and non-normal entries are passed over.
			// Returns null if the name is unknown or nothing qualifies.
			for (int i = levelIndex - 1; i >= 0; i--)
			{
				LevelSelectParams params1 = objectsToSort[i].GetComponentInChildren<LevelSelectParams>();
				if (params1 && params1.IsNormalLevel)
				{
					level = params1.LevelName;
					break;
				}
			}
		}
		return level;
	}

    /// <summary>
    /// Finds the next normal level in relation to the given level.
    /// </summary>
    /// <param name="levelName">The given level.</param>
    /// <returns>The next normal level, null if none found.</returns>
	private string GetNextLevel(string levelName)
	{
		string level = null;
		int levelIndex = 0;
		if (levelIndexMap.TryGetValue(levelName, out levelIndex))
		{
			for (int i = levelIndex + 1; i < objectsToSort.Count; i++)
			{
				LevelSelectParams params1 = objectsToSort[i].GetComponentInChildren<LevelSelectParams>();
				if (params1 && params1.IsNormalLevel)
				{
					level = params1.LevelName;
					break;
				}
			}
		}
		return level;
	}

    /// <summary>
    /// Used to animate selection camera.
    /// </summary>
	private void Update()
	{
        if (motionStartTime > 0)
        {
            float diffTime = Time.time - motionStartTime;
            // After changeSelectionTime the move ends and the camera is set to its final position.
            // Before that, each axis eases with Sinerp; 0.25 s into 0.5 s gives percent 0.5.
            if (diffTime > changeSelectionTime)
            {
                motionStartTime = 0;
                Vector3 moveTo = objectsToSort[currentIndex].transform.localPosition * -1f + new Vector3( -700f, 0f, 0f );
                cameraDrag.MoveTo(moveTo);
            }
            else
            {
                Vector3 start = motionStartPosition + new Vector3( -700f, 0f, 0f );
                Vector3 end = objectsToSort[currentIndex].transform.localPosition * -1f + new Vector3( -700f, 0f, 0f );
                float percent = diffTime / changeSelectionTime;
                start.x = Mathfx.Sinerp(motionStartPosition.x, end.x, percent);
                start.y = Mathfx.Sinerp(motionStartPosition.y, end.y, percent);
                start.z = Mathfx.Sinerp(motionStartPosition.z, end.z, percent);

                cameraDrag.MoveTo(start);
            }
        }
        else if (pendingLevel != null)
        {
            Singleton<UIManager>.Instance.ShowLevelStart(pendingLevel, false, ObjectivesManager.ObjectiveType.CompleteLevel);
            pendingLevel = null;
        }

        // The unlock trail pauses during camera transitions and while any dialog is showing.
        // Example: animateLineTime 1 with 0.25 left draws 75% of the segment from the previous
        // level; the first level, with none before it, has no segment to draw.
        bool transitioning = hasTransitionController ? Singleton<CameraTransitionController>.Instance.Animating : false;
        if (!transitioning)
        {
            //If we're unlocking a path, update it appropriately.
            if (unlockAnimationElapsed > 0 && !Singleton<WindowManager>.Instance.AnyDialogShowing())
            {
                unlockAnimationElapsed -= Time.deltaTime;
                if (unlockAnimationElapsed < 0)
                {
                    BuildTrail(trailOverlay, levelTrailNodeMap[lastUnlockedLevel], levelTrailNodeMap[lastUnlockedLevel], 0);
                    if (playSound)
                    {
                        unlockTrailSFX.Play();
                        playSound = false;
                    }
                }
                else
                {
                    BuildTrail(trailOverlay, levelTrailNodeMap[GetPreviousLevel(lastUnlockedLevel) ?? lastUnlockedLevel], levelTrailNodeMap[lastUnlockedLevel], 1 - (unlockAnimationElapsed / animateLineTime));
                }
            }
        }
	}
}
