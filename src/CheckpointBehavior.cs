using System.Linq;
using UnityEngine;

/// <summary>
/// This class is designed to be inherited from by classes and will be implicitly restored by the CheckpointAware script
/// when attached.
/// </summary>
public class CheckpointBehavior : MonoBehaviour 
{
    /// <summary>
    /// Subclasses must override both methods. The base only logs an error, so a missing override
    /// shows up only in the log.
    /// </summary>
    public virtual void SaveState()
    {
		Logger.Error("Checkpointable class '" + GetType().Name + "' doesn't implement SaveState()");
    }

    public virtual void RestoreState()
    {
        Logger.Error("Checkpointable class '" + GetType().Name + "' doesn't implement RestoreState()");
    }
}
