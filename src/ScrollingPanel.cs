/*
 * Scrolls the content under an NGUI UIPanel by moving this transform and shifting the panel's
 * clipOffset the opposite way. ScrollingPanelContents children forward press and drag events to
 * Press and Drag, which turn pointer motion into scroll deltas and momentum. LateUpdate applies
 * damped momentum and springs currentOffset toward targetScrollPosition. Depending on
 * applyConstraint, the panel either snaps to the nearest selectable child, bounded by the extreme
 * children found by UpdateExtents, or keeps its widgets inside the clip area.
 */
using System.Collections.Generic;
using UnityEngine;
using System.Collections;
using System;

public class ScrollingPanel : MonoBehaviour
{
	/// <summary>
	/// These values are fed to NGUIMath in LateUpdate. The passed-extent pair replaces normal
	/// damping and multiplies springAmount while a snapping panel is past its end children.
	/// </summary>
	private static readonly float MOMENTUM_DAMPEN_STRENGTH = 6f;
	private static readonly float PASSED_EXTENT_MOMENTUM_DAMPEN_STRENGTH = 25f;
	private static readonly float PASSED_EXTENT_SPRING_MULTIPLIER = 4f;
	
	public enum ConstraintType {
		SnapToChildren,
		ConstrainToBounds,
		None
	}
	
	public bool				scrollHorizontal;
	public bool				scrollVertical;
	public bool				useSpring;
	public float			springAmount;
	public float			momentumAmount;
	public ConstraintType	applyConstraint;
	public bool				informChildrenOfSelection;
	public float			selectionZoneSize = 0f;
	
	public bool				autoArrangeChildren;
	public float			autoArrangeDistanceBetweenChildren;
	public Vector3			centerOffset = Vector3.zero;
	/// <summary>
	/// Extra distance SnapToBounds allows past the first and last child before clamping.
	/// </summary>
	public float			maximumScrollDistanceAtEdges = 0f;

	private UIPanel	panel;
	private Plane	plane;
	/// <summary>
	/// Accumulated scroll distance, kept in step with localPosition and clipOffset by Scroll.
	/// targetScrollPosition uses the same space.
	/// </summary>
	private Vector3 currentOffset = Vector3.zero;
	private Vector3	lastDragPosition;
	private Vector3	targetScrollPosition;
	private bool	currentlyPressed;
	private Vector3	momentum;
	private GameObject selectedChild;
	private GameObject minimumChild;
	private GameObject maximumChild;

	public Vector3 ScrollOffset { get { return currentOffset; } }
	/// <summary>
	/// Negates x and y, so an offset of (-200, -50, z) reads as position (200, 50, z), matching
	/// child local positions.
	/// </summary>
	public Vector3 ScrollPosition { get { return Vector3.Scale(currentOffset, new Vector3(-1f, -1f, 1f)); } }
	public GameObject SelectedChild { get { return selectedChild; } }
	public GameObject MaxChild { get { return maximumChild; } }
	public GameObject MinChild { get { return minimumChild; } }

	void Start() 
	{
		if(panel == null) {
			panel = NGUITools.FindInParents<UIPanel>(gameObject);
			if(!panel) {
				Logger.Error("ScrollingPanel must be a child of a UIPanel!");
				return;
			}
		}
	}

	/// <summary>
	/// Disabled axes are zeroed. Moving the transform by +d and clipOffset by -d keeps the visible
	/// window fixed while the content shifts by d.
	/// </summary>
	public void Scroll(float x, float y) {
		if(panel) {  
			float finalX = scrollHorizontal ? x : 0;
			float finalY = scrollVertical ? y : 0;
			
			transform.localPosition += new Vector3(finalX, finalY, 0);
			Vector2 clip = panel.clipOffset;
			clip.x -= finalX;
			clip.y -= finalY;
			panel.clipOffset = clip;
			
			currentOffset.x += finalX;
			currentOffset.y += finalY;
		}
	}

	public void Drag(Vector2 delta) 
	{
		if(gameObject.activeInHierarchy) {
			UICamera.currentTouch.clickNotification = UICamera.ClickNotification.BasedOnDelta;

			// The touch ray is intersected with the plane built in Press, so offset is the world
			// movement since the last drag event.
			Ray ray = UICamera.currentCamera.ScreenPointToRay(UICamera.currentTouch.pos);
			float dist = 0f;

			if (plane.Raycast(ray, out dist))
			{
				Vector3 currentPosition = ray.GetPoint(dist);
				Vector3 offset = currentPosition - lastDragPosition;
				lastDragPosition = currentPosition;
				// Blends new motion into old. With momentumAmount 35, an offset of 10 adds 10 *
				// 0.35 * 0.67, about 2.3.
				momentum = Vector3.Lerp(momentum, momentum + offset * (0.01f * momentumAmount), 0.67f);
				
				Vector3 delta2 = ConvertOffsetToLocalSpace(offset);
				
				Scroll(delta2.x, delta2.y);
				// With a spring, the bounds only set a target for LateUpdate to ease toward.
				// Without one, they are applied at once.
				SnapToBounds(!useSpring);
			}
		}
	}

	public void Press(bool pressed) 
	{
		if(gameObject.activeInHierarchy) {
			currentlyPressed = pressed;
			if(pressed) {
				momentum = Vector3.zero;
				// Press must precede Drag: it records the start point and a plane through it
				// facing the panel, which Drag raycasts against.
				lastDragPosition = UICamera.lastHit.point;
				plane = new Plane(transform.rotation * Vector3.back, lastDragPosition);
			}
		}
	}

	public void SnapToBounds(bool instant)
	{
		// Selects the nearest child, then clamps currentOffset to the end children's offsets
		// widened by maximumScrollDistanceAtEdges, zeroing momentum on the clamped axis.
		if(applyConstraint == ConstraintType.SnapToChildren) {
			GameObject selected = FindClosestChild();
			SelectChild(selected, instant);

			if(minimumChild && maximumChild) {
				Vector3 healed = currentOffset;
				Vector3 minScroll = FindChildOffset(minimumChild) - new Vector3(maximumScrollDistanceAtEdges, maximumScrollDistanceAtEdges, 0);
				Vector3 maxScroll = FindChildOffset(maximumChild) + new Vector3(maximumScrollDistanceAtEdges, maximumScrollDistanceAtEdges, 0);
				
				// Only one axis is clamped; when both axes scroll, only horizontal is checked.
				if (scrollHorizontal) {
					if (currentOffset.x < minScroll.x) {
						healed.x = minScroll.x;
						momentum.x = 0f;
					}
					else if (currentOffset.x > maxScroll.x) {
						healed.x = maxScroll.x;
						momentum.x = 0f;
					}
				}
				else if(scrollVertical) {
					if (currentOffset.y < minScroll.y) {
						healed.y = minScroll.y;
						momentum.y = 0f;
					}
					else if (currentOffset.y > maxScroll.y) {
						healed.y = maxScroll.y;
						momentum.y = 0f;
					}
				}

				// The clamp goes through Scroll so the transform and clipOffset stay consistent.
				Vector3 healOffset = healed - currentOffset;
				Scroll(healOffset.x, healOffset.y);
			}
		}
		else if(applyConstraint == ConstraintType.ConstrainToBounds) {
			// Widget bounds in this transform's space are checked against the clip area; the
			// returned offset would bring them back inside.
			Bounds scrollViewBounds = NGUIMath.CalculateRelativeWidgetBounds(transform, transform);
			Vector3 constraintOffset = panel.CalculateConstrainOffset(scrollViewBounds.min, scrollViewBounds.max);

			Vector3 finalDelta = Vector3.zero;
			finalDelta.x = scrollHorizontal ? constraintOffset.x : 0;
			finalDelta.y = scrollVertical ? constraintOffset.y : 0;
			
			// Offsets under 0.001 count as in bounds and just pin the target to the current
			// position.
			if (finalDelta.magnitude > 0.001f) {
				if (!instant) {
					targetScrollPosition = currentOffset + finalDelta;
				}
				else {
					Scroll(finalDelta.x, finalDelta.y);
					targetScrollPosition = currentOffset;
					momentum = Vector3.zero;
				}
			} else {
				targetScrollPosition = currentOffset;
			}
		}
	}

	public void SelectChild(GameObject child, bool instant) 
	{
		if(applyConstraint == ConstraintType.SnapToChildren) {

			// A null child targets the current offset, so nothing moves, but the previous child is
			// still deselected when informChildrenOfSelection is set.
			Vector3 minScroll = child ? FindChildOffset(child) : currentOffset;
			if (informChildrenOfSelection && selectedChild != child)
			{
				// Messages go out only in play mode. Without informChildrenOfSelection,
				// selectedChild is never updated here.
				if (Application.isPlaying)
				{
					if (selectedChild) {
						selectedChild.BroadcastMessage("Deselected", null, SendMessageOptions.DontRequireReceiver);
					}
					if (child)	{
						child.BroadcastMessage("Selected", null, SendMessageOptions.DontRequireReceiver);
					}
				}
				
				selectedChild = child;
			}
			
			Vector3 hackedOffset = minScroll - currentOffset;
			if (hackedOffset.sqrMagnitude > 0.01f)
			{
				if (!instant) {
					targetScrollPosition = minScroll;
				}
				else {
					Scroll(hackedOffset.x, hackedOffset.y);
					targetScrollPosition = currentOffset;
					momentum = Vector3.zero;
				}
			}
		}
	}

	/// <summary>
	/// Find the closest child to our center position
	/// </summary>
	protected virtual GameObject FindClosestChild() 
	{
		float closestDistance = -1;
		GameObject closestObject = null;
		
		// Converts the offset back into child position space: with centerOffset zero and
		// currentOffset x of -200, the center x is 200, matching a child at x 200. Disabled axes
		// are zeroed on both sides so they never affect distance.
		Vector3 currentCenter = currentOffset - centerOffset;
		if (!scrollHorizontal) {
			currentCenter.x = 0;
		}
		else {
			currentCenter.x = -currentCenter.x;
		}
		if (!scrollVertical) {
			currentCenter.y = 0;
		}
		else {
			currentCenter.y = -currentCenter.y;
		}
		ScrollingPanelContents[] pool = gameObject.GetComponentsInChildren<ScrollingPanelContents>();
		foreach(ScrollingPanelContents content in pool) {
			if(content.IsSelectable) {
				Transform getter = content.transform;
				Vector3 centeringOffset = getter.localPosition;
				if (!scrollHorizontal) {
					centeringOffset.x = 0;
				}
				if (!scrollVertical) {
					centeringOffset.y = 0;
				}
	
				float distanceSquared = (centeringOffset - currentCenter).sqrMagnitude;
				float zoneSizeSquared = selectionZoneSize * selectionZoneSize;
				// Returns null when no selectable active child lies within selectionZoneSize; a
				// zone size of zero accepts any distance.
				if (distanceSquared < closestDistance || closestDistance < 0) {
					if (selectionZoneSize == 0 || distanceSquared < zoneSizeSquared) {
						closestObject = getter.gameObject;
						closestDistance = distanceSquared;
					}
				}
			}
		}

		return closestObject;
	}

	/// <summary>
	/// The distance our panel should be pointing at this child
	/// </summary>
	protected virtual Vector3 FindChildOffset(GameObject child) 
	{
		// A child at (200, 50, z) gives (-200, -50, z), plus centerOffset. Z is kept.
		Vector3 minOffset = child.transform.localPosition;
		minOffset.x = -minOffset.x;
		minOffset.y = -minOffset.y;
		return minOffset + centerOffset;
	}

	/// <summary>
	/// Allows subclasses to sort the children.
	/// </summary>
	protected virtual void SortChildren() {}
	/// <summary>
	/// Hook called by ArrangeChildren after positions change and before extents are recomputed.
	/// </summary>
	protected virtual void ChildrenRearranged() {}

	public static int SortByName(GameObject a, GameObject b)
	{
		return string.Compare(a.name, b.name);
	}

	/// <summary>
	/// Lays active children out in name order at multiples of autoArrangeDistanceBetweenChildren on
	/// each scrolling axis. With spacing 100, children named A, B and C land at 0, 100 and 200.
	/// </summary>
	public void ArrangeChildren() 
	{
		List<GameObject> children = new List<GameObject>();
		Utils.IterateChildren(gameObject, delegate(GameObject go) {
			if (go != gameObject && go.activeInHierarchy) {
				children.Add(go);
			}
		}, false);
		
		children.Sort(SortByName);
		
		for(int i = 0; i < children.Count; i++) {
			Vector3 position = children[i].transform.localPosition;
			if (scrollHorizontal) {
				position.x = i * autoArrangeDistanceBetweenChildren;
			}
			if (scrollVertical) {
				position.y = i * autoArrangeDistanceBetweenChildren;
			}
			children[i].transform.localPosition = position;
		}
		
		ChildrenRearranged();
		UpdateExtents();
		
		// Snaps only when there is no active selection to keep.
		if(selectedChild == null || !selectedChild.activeInHierarchy) {
			SnapToBounds(true);
		}
	}

	void OnEnable() 
	{
		if(panel == null) {
			panel = NGUITools.FindInParents<UIPanel>(gameObject);
		}
		
		// This one-frame wait is so that we can survive being enabled/disabled from any of our child's Start() messages.
		StartCoroutine(SelectChildOnEnable());
	}

	public void ReselectChild() 
	{
		// The child is unchanged, so this only moves the panel back to it; no Selected message is
		// sent.
		SelectChild(selectedChild, true);
	}

	IEnumerator SelectChildOnEnable() 
	{
		// Allow all children to initialize them's sizes and positions better.
		yield return null;
		
		// Extents must be current before the selection below, since snapping clamps against
		// minimumChild and maximumChild.
		if(autoArrangeChildren) 
		{
			ArrangeChildren();
		} 
		else 
		{
			UpdateExtents();
		}
		
		if(selectedChild && selectedChild.activeInHierarchy) 
		{
			GameObject currentSelection = selectedChild;
			selectedChild = null; // Clear this so we can reselect it.
			SelectChild(currentSelection, true);
		} 
		else 
		{
			SnapToBounds(true);
		}
	}

	void LateUpdate() {
		if(Application.isPlaying) {
			float delta = RealTime.deltaTime;
			
			// Dampen our momentum, but dampen it faster if we've gone past our section extents
			float momentumDamp = MOMENTUM_DAMPEN_STRENGTH;
			float springMultiplier = 1f;
			// Out of range here means beyond the end children's own offsets, ignoring
			// maximumScrollDistanceAtEdges.
			if(applyConstraint == ConstraintType.SnapToChildren && minimumChild && maximumChild) {
				Vector3 min = FindChildOffset(minimumChild);
				Vector3 max = FindChildOffset(maximumChild);
				
				bool passedMaxExtent = (scrollHorizontal && ((currentOffset.x < min.x) || (currentOffset.x > max.x)));
				passedMaxExtent = passedMaxExtent || (scrollVertical && ((currentOffset.y < min.y) || (currentOffset.y > max.y)));
				
				if(passedMaxExtent) {
					momentumDamp = PASSED_EXTENT_MOMENTUM_DAMPEN_STRENGTH;
					springMultiplier = PASSED_EXTENT_SPRING_MULTIPLIER;
				}
			}
			
			if(!currentlyPressed) {
				// Update our position based on our momentum
				if(momentum.sqrMagnitude > 0.0001f) {
					// SpringDampen shrinks momentum in place and returns this frame's move.
					Vector3 moveDelta = NGUIMath.SpringDampen(ref momentum, momentumDamp, delta);
					moveDelta = ConvertOffsetToLocalSpace(moveDelta); // fix to work with scrolling panels that have moved or are rotated
					Scroll(moveDelta.x, moveDelta.y);
					SnapToBounds(!useSpring); // This adjusts our target movement to be within bounds if we went past them.
				} else {
					momentum = Vector3.zero;
				}
				
				if(applyConstraint != ConstraintType.None) {
					// The spring counts as settled within 0.005 units of the target (0.000025
					// squared).
					float DELAYED_SPRING_TARGET_LENGTH_SQRD = 0.000025f;
	
					// Spring us toward our target movement position
					if(useSpring) {
						if((currentOffset - targetScrollPosition).sqrMagnitude > DELAYED_SPRING_TARGET_LENGTH_SQRD) {
							Vector3 former = currentOffset;
							Vector3 springResult = NGUIMath.SpringLerp(currentOffset, targetScrollPosition, springAmount * springMultiplier, delta);
							
							// check for instability
							if((springResult - former).sqrMagnitude < DELAYED_SPRING_TARGET_LENGTH_SQRD) {
								// A step smaller than that threshold jumps straight to the target,
								// so the spring cannot creep forever.
								springResult = targetScrollPosition;
							}
							
							Vector3 moveDelta = springResult - former;
							Scroll(moveDelta.x, moveDelta.y);	
							
							if (applyConstraint == ConstraintType.SnapToChildren && selectedChild == null) {
								// If we don't have a selected child, it's because we scrolled to the end of the scrolling bounds. Snap back
								// if necessary
								SnapToBounds(!useSpring);
							}
						}
					}
				}
			} else {
				// While pressed, momentum still decays but does not move the panel.
				NGUIMath.SpringDampen(ref momentum, momentumDamp, delta);
			}
			
			SortChildren();
		}
	}

	/// <summary>
	/// Transforming both the offset and the origin, then subtracting, turns a world direction into
	/// local axes without translation, so moved or rotated panels scroll correctly.
	/// </summary>
	private Vector3 ConvertOffsetToLocalSpace(Vector3 offset) {
		Vector3 localOffset = transform.InverseTransformPoint(offset);
		Vector3 localZero = transform.InverseTransformPoint(Vector3.zero);
		Vector3 delta = localOffset - localZero;
		return delta;
	}

	/// <summary>
	/// Finds the selectable children with the smallest and largest FindChildOffset along a single
	/// scrolling axis. Because FindChildOffset negates position, minimumChild is the one with the
	/// largest local position. When both axes or neither axis scrolls, the first selectable child
	/// becomes both min and max.
	/// </summary>
	protected virtual void UpdateExtents() 
	{
		GameObject min = null;
		GameObject max = null;
		ScrollingPanelContents[] pool = gameObject.GetComponentsInChildren<ScrollingPanelContents>();
		for(int i = 0; i < pool.Length; i++) {
			if(pool[i].IsSelectable) {
				Vector3 childOffset = FindChildOffset(pool[i].gameObject);
				if(min == null) {
					min = pool[i].gameObject;
					max = pool[i].gameObject;
				} else {
					Vector3 prevMin = FindChildOffset(min);
					Vector3 prevMax = FindChildOffset(max);
					if(scrollHorizontal && !scrollVertical) {
						if(childOffset.x < prevMin.x) {
							min = pool[i].gameObject;
						} else if(childOffset.x > prevMax.x) {
							max = pool[i].gameObject;
						}
					} else if(!scrollHorizontal && scrollVertical) {
						if(childOffset.y < prevMin.y) {
							min = pool[i].gameObject;
						} else if(childOffset.y > prevMax.y) {
							max = pool[i].gameObject;
						}
					}
				}
			}
		}
		
		minimumChild = min;
		maximumChild = max;
	}
}
