// Replaces Photon PUN: PhotonView, the network identity of a GameObject (view id, owner) through which RPCs are called.
using System.Collections.Generic;
using UnityEngine;

public class PhotonView : Photon.MonoBehaviour
{
	[SerializeField]
	private int viewIdField;

	/// <summary>The components whose OnPhotonSerializeView writes and reads this view's stream.</summary>
	public List<Component> ObservedComponents = new List<Component>();

	/// <summary>The actor number of the player who owns this view.</summary>
	public int ownerId;

	internal int instantiationId;

	/// <summary>ownerId * 1000 + a number of that owner; setting it sets the owner.</summary>
	public int viewID
	{
		get { return viewIdField; }
		set
		{
			ownerId = value / PhotonNetwork.MAX_VIEW_IDS;
			viewIdField = value;
		}
	}

	public PhotonPlayer owner
	{
		get { return PhotonPlayer.Find(ownerId); }
	}

	/// <summary>The local player owns it, or it has no owner in the room and the local player is the master client.</summary>
	public bool isMine
	{
		get { return ownerId == PhotonNetwork.player.ID || (owner == null && PhotonNetwork.isMasterClient); }
	}

	/// <summary>
	/// Calls the [PunRPC] method of that name on the MonoBehaviours of this GameObject for the players the
	/// target (a PhotonTargets) names.
	/// </summary>
	public void RPC(string methodName, PhotonEnumValue target, params object[] parameters)
	{
		PhotonNetwork.networkingPeer.RPC(this, methodName, target, parameters);
	}

	public override string ToString()
	{
		return string.Format("View ({0}){1} on {2}", viewID, isMine ? " mine" : string.Empty, gameObject != null ? gameObject.name : "GO==null");
	}
}
