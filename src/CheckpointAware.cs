using System.Collections.Generic;
using System.Linq;
using UnityEngine;

/// <summary>
/// This class is used as a marker for the Checkpoint mode Scene vs Robot.  It will store the state of transforms and
/// can use other FSMs on child objects.
/// </summary>
public class CheckpointAware : MonoBehaviour
{
    //
    // Editor Variables
    //
    public bool            deactivateOnStart;

    //
    // Private variables
    //
    private bool isActive;

    private HashSet<TransformRecord> transforms = new HashSet<TransformRecord>();

    /// <summary>
    /// Only the outermost CheckpointAware registers. Nested ones remove themselves because the
    /// ancestor's SetCheckpoint already covers its whole subtree.
    /// </summary>
    void Awake()
    {
        Transform p = transform.parent;
        CheckpointAware parentCheckpointAwareOfMe = null;
        while(p != null && parentCheckpointAwareOfMe == null)
        {
            parentCheckpointAwareOfMe = p.gameObject.GetComponent<CheckpointAware>();
            p = p.parent;
        }

        // The object is hidden before it registers, so hidden objects still get checkpointed.
        if (deactivateOnStart)
        {
            gameObject.SetActive(false);
        }

        if (parentCheckpointAwareOfMe != null)
        {
            Logger.Log("Removing CheckPointAware from " + gameObject.name + ", already in parent " + parentCheckpointAwareOfMe.gameObject.name);
            Destroy(this);
        } else {
            Singleton<CheckpointRegistry>.Instance.RegisterObject(this);
        }
    }

    /// <summary>
    /// Stores the current position, rotation, scale and active state of the attached gameObject and its children.
    /// </summary>
    public void SetCheckpoint()
    {
        // The active state is restored last, after every transform and behaviour.
        isActive = gameObject.activeSelf;

        transforms.Clear();

        // Inactive children are included, and so is this object's own transform.
        Transform[] t = gameObject.GetComponentsInChildren<Transform>(true);
        for (int i = 0; i < t.Length; ++i)
        {
            // Records use reference equality, so every record is kept even for equal values.
            transforms.Add(new TransformRecord(t[i]));
        }

        CheckpointBehavior[] behaviors = gameObject.GetComponentsInChildren<CheckpointBehavior>(true);
        for (int i = 0; i < behaviors.Length; ++i)
        {
            behaviors[i].SaveState();
        }
    }

    public void RestoreCheckpoint()
    {
        foreach (TransformRecord checkpointableTransform in transforms)
        {
            if (checkpointableTransform != null)
            {
                checkpointableTransform.Reset();
            }
        }

        // Fetched fresh, so a behaviour added after SetCheckpoint gets RestoreState without any
        // SaveState.
        CheckpointBehavior[] behaviors = gameObject.GetComponentsInChildren<CheckpointBehavior>(true);
        for (int i = 0; i < behaviors.Length; ++i)
        {
            behaviors[i].RestoreState();
        }

        gameObject.SetActive(isActive);
    }

    /// <summary>
    /// Contains the serialized version of a Transform component.
    /// </summary>
    private class TransformRecord
    {
        private Vector3            position;
        private Quaternion         rotation;
        private Vector3            scale;
        private Transform          sourceTransform;
        private string             name;

        /// <summary>
        /// Local values are stored, so a restore only matches if the parent is unchanged.
        /// </summary>
        public TransformRecord(Transform source)
        {
            position = source.localPosition;
            rotation = source.localRotation;
            scale = source.localScale;
            sourceTransform = source;
            // The name is copied because a destroyed transform can no longer report it for the
            // assert.
            name = source.gameObject.name;
        }

        public void Reset()
        {
            Logger.Assert(sourceTransform != null, name + " is marked as checkpoint aware but has been destroyed!");
            sourceTransform.localPosition = position;
            sourceTransform.localRotation = rotation;
            sourceTransform.localScale = scale;
        }
    }
}
