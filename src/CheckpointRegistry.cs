using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Holds the level's checkpoint: the CheckpointAware roots, the raw objects (the knight's
/// attachments) with their active flags, and what was destroyed since. The level's start is taken
/// on the frame after its objects register, once their Start has run.
/// </summary>
public class CheckpointRegistry : Singleton<CheckpointRegistry> {
    private List<CheckpointAware> objects = new List<CheckpointAware>();
    private List<GameObject> rawObjects = new List<GameObject>();
    private Dictionary<GameObject, bool> rawActive = new Dictionary<GameObject, bool>();
    private List<GameObject> destroyed = new List<GameObject>();
    private bool checkpointSet;
    private bool startPending;

    /// <summary>
    /// True once a checkpoint past the level's start was reached.
    /// </summary>
    public bool CheckpointSet {
        get { return checkpointSet; }
    }

    public void RegisterObject(CheckpointAware obj) {
        // The first object of a newly loaded level drops what the last one left.
        if (objects.Count > 0 && !objects[0]) {
            objects.Clear();
            rawObjects.Clear();
            destroyed.Clear();
            checkpointSet = false;
        }
        objects.Add(obj);
        startPending = true;
    }

    public void RegisterRawObject(GameObject obj) {
        rawObjects.Add(obj);
    }

    /// <summary>
    /// Hides the object; restoring the checkpoint brings it back.
    /// </summary>
    public void DestroyObject(GameObject obj) {
        obj.SetActive(false);
        destroyed.Add(obj);
    }

    public void ForceDestroyObj(GameObject obj) {
        rawObjects.Remove(obj);
        destroyed.Remove(obj);
        Destroy(obj);
    }

    public void SetCheckpoint() {
        checkpointSet = true;
        Save();
    }

    public void RestoreCheckpoint() {
        foreach (GameObject obj in destroyed) {
            if (obj) {
                obj.SetActive(true);
            }
        }
        // A raw object made after the checkpoint was not there then.
        foreach (GameObject raw in rawObjects) {
            bool active;
            if (raw) {
                raw.SetActive(rawActive.TryGetValue(raw, out active) && active);
            }
        }
        foreach (CheckpointAware obj in objects) {
            if (obj) {
                obj.RestoreCheckpoint();
            }
        }
        // What the restore itself destroyed did not exist at the checkpoint.
        destroyed.Clear();
    }

    private void Save() {
        objects.RemoveAll(obj => !obj);
        rawObjects.RemoveAll(obj => !obj);
        destroyed.Clear();
        rawActive.Clear();
        foreach (GameObject raw in rawObjects) {
            rawActive[raw] = raw.activeSelf;
        }
        foreach (CheckpointAware obj in objects) {
            obj.SetCheckpoint();
        }
    }

    void Update() {
        if (startPending) {
            startPending = false;
            Save();
        }
    }
}
