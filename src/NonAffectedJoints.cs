using UnityEngine;

/// <summary>
/// Serializable for editing in the inspector. With the default effect of 0, the chain does not turn
/// the joint until a value is set.
/// </summary>
[System.Serializable]
public class NonAffectedJoints
{
	/// <summary>
	/// Should be a child bone of some of the BendingRenderer chains or other related bones that should be effected by the rotation of the renderers chain.
	/// </summary>
	public Transform joint;
	/// <summary>
	/// How much should the renderer influence the rotation of the joint? Can be a negative value causing the joint rotation to be inversely proportional to the chains rotation. Usually a value between 0 and 2.5.
	/// </summary>
	public float effect = 0.0f;
}
