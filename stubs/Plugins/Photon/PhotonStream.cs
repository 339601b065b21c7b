// Replaces Photon PUN: PhotonStream, the values one OnPhotonSerializeView writes and the other side reads in the same order.
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Writing appends values to a list; reading returns them in the same order, advancing an index
/// with each read.
/// </summary>
public class PhotonStream
{
	private readonly bool write;
	private readonly List<object> data;
	private int currentItem;

	public PhotonStream(bool write, object[] incomingData)
	{
		this.write = write;
		data = incomingData == null ? new List<object>() : new List<object>(incomingData);
	}

	public bool isWriting
	{
		get { return write; }
	}

	public bool isReading
	{
		get { return !write; }
	}

	public void SendNext(object obj)
	{
		if (!write)
		{
			Debug.LogError("Error: you cannot write/send to a stream that is in reading mode!");
			return;
		}
		data.Add(obj);
	}

	public object ReceiveNext()
	{
		if (write)
		{
			Debug.LogError("Error: you cannot read this stream that you are writing!");
			return null;
		}
		object obj = data[currentItem];
		currentItem++;
		return obj;
	}

	public object[] ToArray()
	{
		return data.ToArray();
	}
}
