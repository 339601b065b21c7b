using UnityEngine;
using System;

/// <summary>
/// Scene-wide message hub. Every static entry point silently does nothing (or returns default) when
/// no EventNotify component exists in the scene, so calls made before one is loaded are lost rather
/// than queued.
/// </summary>
public class EventNotify : MonoBehaviour
{

		static EventNotify mInst;
		public static EventNotify Inst {
				get {
						// The instance is found lazily by type on first use and cached; the named
						// lookup result is never used, so the object's name does not matter.
						if (mInst == null) {
								GameObject g = GameObject.Find ("__EventNotify");
								UnityEngine.Object o = FindObjectOfType (typeof(EventNotify));
								if (o != null) {
										mInst = o as EventNotify;
								}
						}
						return mInst;
				}
		}

		/// <summary>
		/// Registrations are keyed only by the ushort key, so all signatures share one table; a key
		/// must be used with one callback shape throughout.
		/// </summary>
		public static void Add (ushort key, Callback callback)
		{
				if (Inst == null) {
						return;
				}
				Inst.add (key, callback);
		}

		public static void Add<T> (ushort key, Callback<T> callback)
		{
				if (Inst == null) {
						return;
				}
				Inst.add<T> (key, callback);
		}

		public static void Add<T, U> (ushort key, Callback<T, U> callback)
		{
				if (Inst == null) {
						return;
				}
				Inst.add<T, U> (key, callback);
		}

		public static void Add<T, U, W> (ushort key, Callback<T, U, W> callback)
		{
				if (Inst == null) {
						return;
				}
				Inst.add<T, U, W> (key, callback);
		}

		public static void AddFun<T> (ushort key, Function<T> callback)
		{
				if (Inst == null) {
						return;
				}
				Inst.addFun<T> (key, callback);
		}

		/// <summary>
		/// Drops every listener on the key at once, whatever its signature.
		/// </summary>
		public static void Release (ushort key)
		{
				if (Inst == null) {
						return;
				}
				Inst.release (key);
		}

		public static void Release (ushort key, Callback callback)
		{
				if (Inst == null) {
						return;
				}
				Inst.release (key, callback);
		}

		public static void Release<T> (ushort key, Callback<T> callback)
		{
				if (Inst == null) {
						return;
				}
				Inst.release<T> (key, callback);
		}

		public static void Release<T, U> (ushort key, Callback<T, U> callback)
		{
				if (Inst == null) {
						return;
				}
				Inst.release<T, U> (key, callback);
		}

		public static void Release<T, U, W> (ushort key, Callback<T, U, W> callback)
		{
				if (Inst == null) {
						return;
				}
				Inst.release<T, U, W> (key, callback);
		}
	
		public static void ReleaseFun<T> (ushort key, Function<T> callback)
		{
				if (Inst == null) {
						return;
				}
				Inst.releaseFun<T> (key, callback);
		}
		
		/// <summary>
		/// The zero-argument broadcast has no try/catch, so an exception thrown by a listener
		/// reaches the caller, unlike the one- to three-argument forms.
		/// </summary>
		public static void Broadcastmsg (ushort key)
		{
				if (Inst == null) {
						return;
				}
				Inst.broadcast (key);
		}

		public static void Broadcastmsg<T> (ushort key, T arg1)
		{
				if (Inst == null) {
						return;
				}
				Inst.broadcast<T> (key, arg1);
		}


		public static void Broadcastmsg<T, U> (ushort key, T arg1, U arg2)
		{
				if (Inst == null) {
						return;
				}
				Inst.broadcast<T, U> (key, arg1, arg2);
		}

		public static void Broadcastmsg<T, U, W> (ushort key, T arg1, U arg2, W arg3)
		{
				if (Inst == null) {
						return;
				}
				Inst.broadcast<T, U, W> (key, arg1, arg2, arg3);
		}

		/// <summary>
		/// Returns default(T) when there is no hub or no listener on the key.
		/// </summary>
		public static T BroadcastmsgFun<T> (ushort key)
		{
				if (Inst == null) {
						return default(T);
				}
				return Inst.broadcastFun<T> (key);
		}

		/// <summary>
		/// Clears all keys; listeners registered afterwards start from an empty table.
		/// </summary>
		public static void CleanUpAll ()
		{
				if (Inst == null) {
						return;
				}
				Inst.CleanUp ();
		}

		/// <summary>
		/// Each hub owns its own table, so listeners registered on a hub that is later destroyed
		/// are not carried over to a replacement.
		/// </summary>
		EventNotifyBase<ushort> notify = new EventNotifyBase<ushort> ();
		/// <summary>
		/// Adds the specified key and callback.
		/// 注册
		/// </summary>
		/// <param name="key">Key.</param>
		/// <param name="callback">Callback.</param>
		protected void add (ushort key, Callback callback)
		{
				notify.add (key, callback);
		}		

		/// <summary>
		/// Adds the specified key and callback.
		///  注册
		/// </summary>
		/// <param name="key">Key.</param>
		/// <param name="callback">Callback.</param>
		/// <typeparam name="T">The 1st type parameter.</typeparam>
		protected void add<T> (ushort key, Callback<T> callback)
		{
				notify.add<T> (key, callback);
		}		

		/// <summary>
		/// Adds the specified key and callback.
		///  注册
		/// </summary>
		/// <param name="key">Key.</param>
		/// <param name="callback">Callback.</param>
		/// <typeparam name="T">The 1st type parameter.</typeparam>
		/// <typeparam name="U">The 2nd type parameter.</typeparam>
		protected void add<T, U> (ushort key, Callback<T, U> callback)
		{
				notify.add<T, U> (key, callback);
		}

		/// <summary>
		/// Adds the specified key and callback.
		///  注册
		/// </summary>
		/// <param name="key">Key.</param>
		/// <param name="callback">Callback.</param>
		/// <typeparam name="T">The 1st type parameter.</typeparam>
		/// <typeparam name="U">The 2nd type parameter.</typeparam>
		/// <typeparam name="W">The 3rd type parameter.</typeparam>
		protected void add<T, U, W> (ushort key, Callback<T, U, W> callback)
		{
				notify.add<T, U, W> (key, callback);
		}

		/// <summary>
		/// Adds the fun.
		///  注册
		/// </summary>
		/// <param name="key">Key.</param>
		/// <param name="callback">Callback.</param>
		/// <typeparam name="T">The 1st type parameter.</typeparam>
		protected void addFun<T> (ushort key, Function<T> callback)
		{
				notify.addFun<T> (key, callback);
		}

		/// <summary>
		/// Release the specified key and callback.
		///  反注册
		/// </summary>
		/// <returns>The release.</returns>
		/// <param name="key">Key.</param>
		/// <param name="callback">Callback.</param>
		protected void release (ushort key, Callback callback)
		{
				notify.release (key, callback);
		}		

		/// <summary>
		/// Release the specified key and callback.
		///  反注册
		/// </summary>
		/// <returns>The release.</returns>
		/// <param name="key">Key.</param>
		/// <param name="callback">Callback.</param>
		/// <typeparam name="T">The 1st type parameter.</typeparam>
		protected void release<T> (ushort key, Callback<T> callback)
		{
				notify.release<T> (key, callback);
		}

		/// <summary>
		/// Release the specified key and callback.
		///  反注册
		/// </summary>
		/// <returns>The release.</returns>
		/// <param name="key">Key.</param>
		/// <param name="callback">Callback.</param>
		/// <typeparam name="T">The 1st type parameter.</typeparam>
		/// <typeparam name="U">The 2nd type parameter.</typeparam>
		protected void release<T, U> (ushort key, Callback<T, U> callback)
		{
				notify.release<T, U> (key, callback);
		}

		/// <summary>
		/// Release the specified key and callback.
		///  反注册
		/// </summary>
		/// <returns>The release.</returns>
		/// <param name="key">Key.</param>
		/// <param name="callback">Callback.</param>
		/// <typeparam name="T">The 1st type parameter.</typeparam>
		/// <typeparam name="U">The 2nd type parameter.</typeparam>
		/// <typeparam name="W">The 3rd type parameter.</typeparam>
		protected void release<T, U, W> (ushort key, Callback<T, U, W> callback)
		{
				notify.release<T, U, W> (key, callback);
		}
		/// <summary>
		/// 反注册该key
		///  反注册
		/// </summary>
		/// <returns>The release.</returns>
		/// <param name="key">Key.</param>
		protected void release (ushort key)
		{
				notify.release (key);
		}

		/// <summary>
		/// Releases the fun.
		///  反注册
		/// </summary>
		/// <param name="key">Key.</param>
		/// <param name="callback">Callback.</param>
		/// <typeparam name="T">The 1st type parameter.</typeparam>
		protected void releaseFun<T> (ushort key, Function<T> callback)
		{
				notify.releaseFun<T> (key, callback);
		}

		/// <summary>
		/// Broadcast the specified key.
		/// 抛出全局消息
		/// </summary>
		/// <returns>The broadcast.</returns>
		/// <param name="key">Key.</param>
		protected void broadcast (ushort key)
		{
				notify.broadcast (key);
		}

		/// <summary>
		/// Broadcast the specified key and arg1.
		/// 抛出全局消息，带一个参数
		/// </summary>
		/// <returns>The broadcast.</returns>
		/// <param name="key">Key.</param>
		/// <param name="arg1">Arg1.</param>
		/// <typeparam name="T">The 1st type parameter.</typeparam>
		protected void broadcast<T> (ushort key, T arg1)
		{
				notify.broadcast<T> (key, arg1);
		}

		/// <summary>
		/// Broadcast the specified key, arg1 and arg2.
		/// 抛出全局消息，带两个参数
		/// </summary>
		/// <returns>The broadcast.</returns>
		/// <param name="key">Key.</param>
		/// <param name="arg1">Arg1.</param>
		/// <param name="arg2">Arg2.</param>
		/// <typeparam name="T">The 1st type parameter.</typeparam>
		/// <typeparam name="U">The 2nd type parameter.</typeparam>
		protected void broadcast<T, U> (ushort key, T arg1, U arg2)
		{
				notify.broadcast<T, U> (key, arg1, arg2);
		}

		/// <summary>
		/// Broadcast the specified key, arg1, arg2 and arg3.
		/// 抛出全局消息，带三个参数
		/// </summary>
		/// <returns>The broadcast.</returns>
		/// <param name="key">Key.</param>
		/// <param name="arg1">Arg1.</param>
		/// <param name="arg2">Arg2.</param>
		/// <param name="arg3">Arg3.</param>
		/// <typeparam name="T">The 1st type parameter.</typeparam>
		/// <typeparam name="U">The 2nd type parameter.</typeparam>
		/// <typeparam name="W">The 3rd type parameter.</typeparam>
		protected void broadcast<T, U, W> (ushort key, T arg1, U arg2, W arg3)
		{
				notify.broadcast<T, U, W> (key, arg1, arg2, arg3);
		}

		/// <summary>
		/// 获得返回值
		/// Broadcasts the fun.
		/// </summary>
		/// <returns>The fun.</returns>
		/// <param name="key">Key.</param>
		/// <typeparam name="T">The 1st type parameter.</typeparam>
		protected T broadcastFun<T> (ushort key)
		{
				return notify.broadcastFun<T> (key);
		}

		public void CleanUp ()
		{
				notify.CleanUp ();
		}

		/// <summary>
		/// A newly awakened hub destroys the cached one, which nulls the cache in its OnDestroy;
		/// the newcomer is then picked up by the next Inst lookup.
		/// </summary>
		protected void Awake ()
		{
				if ((mInst != null) && (mInst != this)) {
						Destroy (mInst);
				}
		}
		
		/// <summary>
		/// Clearing the table here stops callbacks to objects of an unloaded scene; nulling the
		/// cache makes Inst search again.
		/// </summary>
		protected void OnDestroy ()
		{
				CleanUp ();
				mInst = null;
		}
}
