/*
 * Reads bundle files in the background and reports each finished read through its callback. Load
 * starts a file read when the bundle exists in the persistent folder and a WWW coroutine on
 * streaming assets otherwise, then adds the request to a list. One polling coroutine on the host
 * MonoBehaviour checks that list every fixed update, removes completed requests, calls their
 * callbacks, and stops once the list is empty.
 */
using UnityEngine;
using System;
using System.IO;
using System.Collections;
using System.Collections.Generic;


public class AyncLoader
{
	public class Aync {
		public OnAyncCallback onAyncCallback;
		public OnAyncLoaderOneResource onAyncLoadOneResource;
		public byte[] bytes = null;
		private bool _IsCompleted = false;
		public bool IsCompleted {get{return _IsCompleted;}}

		private Int64 time;
        /// <summary>强制完成
        /// </summary>
		public void SetForceCompleted()
		{
			this._IsCompleted = true;
		}

		public void AyncOpenRead(string path)
		{
			_IsCompleted = false;
			path = path.Replace('/', Path.DirectorySeparatorChar);
			FileStream fs = File.Open(path, FileMode.Open);
			int length = (int)fs.Length;
			bytes = new byte[length];
			// The completion callback closes the stream and sets the flag; BeginRead may call it
			// on another thread, and the polling coroutine picks the flag up.
			fs.BeginRead(bytes, 0, length, AsyncCallback, fs);
		}

		private void AsyncCallback(IAsyncResult rs)
		{
			FileStream file = rs.AsyncState as System.IO.FileStream;
			file.Close();
			if (rs.IsCompleted)
			{
				// Reads of four bytes or fewer skip the header strip and are reported unchanged.
				if (bytes.Length > 4)
				{
					AssetBundleLoaderUnit.DeCrypt(ref bytes);
				}
				_IsCompleted = true;
			}
			else
			{
				_IsCompleted = false;
			}
		}

		public IEnumerator AyncWWWW(string path)
		{
			time = DateTime.UtcNow.Ticks;
			WWW www = new WWW(path);
			yield return www;
			if (string.IsNullOrEmpty(www.error))
			{
				bytes = www.bytes;
				AssetBundleLoaderUnit.DeCrypt(ref bytes);
			}
			else
			{
				// A failed download still sets the completed flag and leaves bytes null, so the
				// consumer reports the error.
				bytes = null;
			}
			
			www.Dispose();
			_IsCompleted = true;
		}

		public void Unload()
		{
			bytes = null;
			onAyncCallback = null;
		}
	}





	private List<Aync> aync = new List<Aync>();
	private MonoBehaviour _mono;
	private bool _running = false;
	public AyncLoader(MonoBehaviour mono)
	{
		this._mono = mono;
	}
	public delegate void OnAyncCallback(Aync item);

	static public WaitForFixedUpdate waitForFixedUpdate = new WaitForFixedUpdate();
	public Aync Load(AssetType type, string name, OnAyncCallback onAyncCallback, OnAyncLoaderOneResource onAyncLoadOneResource)
	{
		Aync item = new Aync();
		item.onAyncCallback = onAyncCallback;
		item.onAyncLoadOneResource = onAyncLoadOneResource;
		string opath = AssetBundleLoaderUnit.GetPersistentAssetPath(name, type);
		if (File.Exists(opath))
		{
            item.AyncOpenRead(opath);
		}
		else
		{
			opath = AssetBundleLoaderUnit.GetStreamingAssetsPath(name, type);
            this._mono.StartCoroutine(item.AyncWWWW(opath));
		}

		aync.Add(item);
		if (!this._running)
		{
			this._mono.StartCoroutine(FixedUpdate());
		}

		return item;
	}

	public void Clear()
	{
		this._running = false;
	}

	IEnumerator FixedUpdate()
	{
		this._running = true;
		while (aync.Count > 0)
		{
			int max = aync.Count;
			// i advances only past pending items; removing an item shifts the next one into slot
			// i, and max shrinks to match.
			for (int i = 0; i < max; )
			{
				if (aync[i].IsCompleted)
				{
                    Aync item = aync[i];

					aync.RemoveAt(i);
					item.onAyncCallback(item);
					max--;
				}
				else
				{
					i++;
				}
			}
			yield return waitForFixedUpdate;
		}
		this._running = false;
	}
}
