using UnityEngine;

/// <summary>
/// Serializable, so segments can be edited in the inspector as list elements. Angles are in
/// degrees.
/// </summary>
[System.Serializable]
/// <summary>
/// Defines a concrete sub-chain of bones that are all affected equally by the bending.
/// </summary>
public class BendingSegment
{
	/// <summary>
	/// The first joint of the segment.
	/// </summary>
	public Transform firstTransform;
	/// <summary>
	/// The last joint of the segment.
	/// </summary>
	public Transform lastTransform;
	/// <summary>
	/// The bending multiplier. With a value greater than 1, the bending gets amplified. A value between 0 and 1 decreases it. A value of 0 leads to behaviour equal to a renderer without bending. The value 1 is default from the renderer. Default is 0.6
	/// </summary>
    public float bendingMultiplier = 0.6f;


    /// <summary>
    /// Maximum possible angle difference to be considered.
    /// Exists in order to limit some jumping animations that fully
    /// turn the Player around.
    /// </summary>
    public float maxAngleDifference = 180;
    
    /// <summary>
    /// How big are the differentes between the current and the last frame rotation? Just ignore big steps.
    /// </summary>
    public float thresholdAngleDifference;
    
    /// <summary>
    /// Defines the maximum angle the head will bend around itself. Default is 100 degrees.
    /// </summary>
    public float maxBendingAngle = 100.0f;
    
    /// <summary>
    /// Determines the how responsive the chain will be in following the direction of the target. Default is 5.
    /// </summary>
    public float responsiveness = 5.0f;

    /// <summary>
    /// Runtime state set by the bending code. Internal fields are not serialized by Unity, so they
    /// are not saved with the object.
    /// </summary>
    internal float angleH;
    internal float angleV;
    internal Vector3 dirUp;
    internal Vector3 referenceLookDir;
    internal Vector3 referenceUpDir;
    internal int chainLength;
    internal Quaternion[] origRotations; // Will store the base rotations of the joints stored in the chain in order to later blend with the target rotation (dirTargetLook)
}
