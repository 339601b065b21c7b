using System;

/// <summary>
/// Maps a key to one combined multicast delegate. A key may be present with a null value after a
/// broadcast or after its last listener is removed.
/// </summary>
public class EventNotifyBase<K>
{
		private System.Collections.Generic.Dictionary<K, Delegate> table = new System.Collections.Generic.Dictionary<K, Delegate> ();
		/// <summary>
		/// Add the specified key and callback.
		/// 注册
		/// </summary>
		/// <param name="key">Key.</param>
		/// <param name="callback">Callback.</param>
		public void add (K key, Callback callback)
		{
				// The cast before the + throws InvalidCastException if the key already holds a
				// delegate of another signature; there is no catch here.
				AllocDelegate (key);
				table [key] = (Callback)table [key] + callback;
		}		
		/// <summary>
		/// Add the specified key and callback.
		///  注册
		/// </summary>
		/// <param name="key">Key.</param>
		/// <param name="callback">Callback.</param>
		/// <typeparam name="T">The 1st type parameter.</typeparam>
		public void add<T> (K key, Callback<T> callback)
		{
				AllocDelegate (key);
				table [key] = (Callback<T>)table [key] + callback;
		}		
		/// <summary>
		/// Add the specified key and callback.
		///  注册
		/// </summary>
		/// <param name="key">Key.</param>
		/// <param name="callback">Callback.</param>
		/// <typeparam name="T">The 1st type parameter.</typeparam>
		/// <typeparam name="U">The 2nd type parameter.</typeparam>
		public void add<T, U> (K key, Callback<T, U> callback)
		{
				AllocDelegate (key);
				table [key] = (Callback<T, U>)table [key] + callback;
		}
		
		/// <summary>
		/// Add the specified key and callback.
		///  注册
		/// </summary>
		/// <param name="key">Key.</param>
		/// <param name="callback">Callback.</param>
		/// <typeparam name="T">The 1st type parameter.</typeparam>
		/// <typeparam name="U">The 2nd type parameter.</typeparam>
		/// <typeparam name="W">The 3rd type parameter.</typeparam>
		public void add<T, U, W> (K key, Callback<T, U, W> callback)
		{
				AllocDelegate (key);
				table [key] = (Callback<T, U, W>)table [key] + callback;
		}		

		/// <summary>
		/// Release the specified key and callback.
		///  反注册
		/// </summary>
		/// <returns>The release.</returns>
		/// <param name="key">Key.</param>
		/// <param name="callback">Callback.</param>
		public void release (K key, Callback callback)
		{
				// Unknown keys are ignored. Removing the last listener leaves the key in the table
				// holding null.
				if (!table.ContainsKey (key)) {
						return;
				}
				// Removing a callback that was never added leaves the delegate unchanged.
				table [key] = (Callback)table [key] - callback;
		}		
		/// <summary>
		/// Release the specified key and callback.
		///  反注册
		/// </summary>
		/// <returns>The release.</returns>
		/// <param name="key">Key.</param>
		/// <param name="callback">Callback.</param>
		/// <typeparam name="T">The 1st type parameter.</typeparam>
		public void release<T> (K key, Callback<T> callback)
		{
				if (!table.ContainsKey (key)) {
						return;
				}
				table [key] = (Callback<T>)table [key] - callback;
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
		public void release<T, U> (K key, Callback<T, U> callback)
		{
				if (!table.ContainsKey (key)) {
						return;
				}
				table [key] = (Callback<T, U>)table [key] - callback;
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
		public void release<T, U, W> (K key, Callback<T, U, W> callback)
		{
				if (!table.ContainsKey (key)) {
						return;
				}
				table [key] = (Callback<T, U, W>)table [key] - callback;
		}
		/// <summary>
		/// 反注册该key
		///  反注册
		/// </summary>
		/// <returns>The release.</returns>
		/// <param name="key">Key.</param>
		public void release (K key)
		{
				ReleaseDelegate (key);
		}		
		/// <summary>
		/// Broadcast the specified key.
		/// 抛出全局消息
		/// </summary>
		/// <returns>The broadcast.</returns>
		/// <param name="key">Key.</param>
		public void broadcast (K key)
		{
				// Broadcasting an unknown key adds it with a null entry, so the table grows with
				// every distinct key fired even if nobody listens.
				AllocDelegate (key);
				if (table [key] != null) {
						((Callback)table [key]) ();       
				}
		}		
		/// <summary>
		/// Broadcast the specified key and arg1.
		/// 抛出全局消息，带一个参数
		/// </summary>
		/// <returns>The broadcast.</returns>
		/// <param name="key">Key.</param>
		/// <param name="arg1">Arg1.</param>
		/// <typeparam name="T">The 1st type parameter.</typeparam>
		public void broadcast<T> (K key, T arg1)
		{
				// Any exception from a listener, or a signature mismatch on the cast, is logged
				// with the key and swallowed; listeners later in the invocation list are then
				// skipped for this broadcast.
				try {
						AllocDelegate (key);
						if (table [key] != null) {
								((Callback<T>)table [key]) (arg1);
						}
				} catch (Exception e) {
						UnityEngine.Debug.LogError (string.Format ("{0}:[{1}]", e.ToString (), key));
				}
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
		public void broadcast<T, U> (K key, T arg1, U arg2)
		{
				try {
						AllocDelegate (key);
						if (table [key] != null) {
								((Callback<T, U>)table [key]) (arg1, arg2);
						}
				} catch (Exception e) {
						UnityEngine.Debug.LogError (string.Format ("{0}:[{1}]", e.ToString (), key));
				}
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
		public void broadcast<T, U, W> (K key, T arg1, U arg2, W arg3)
		{
				try {
						AllocDelegate (key);
						if (table [key] != null) {
								((Callback<T, U, W>)table [key]) (arg1, arg2, arg3);
						}
				} catch (Exception e) {
						UnityEngine.Debug.LogError (string.Format ("{0}:[{1}]", e.ToString (), key));
				}
		}
		
		/// <summary>
		/// Adds the fun.
		///  注册
		/// </summary>
		/// <param name="key">Key.</param>
		/// <param name="callback">Callback.</param>
		/// <typeparam name="T">The 1st type parameter.</typeparam>
		public void addFun<T> (K key, Function<T> callback)
		{
				AllocDelegate (key);
				table [key] = (Function<T>)table [key] + callback;
		}
		
		/// <summary>
		/// Adds the fun.
		///  注册
		/// </summary>
		/// <param name="key">Key.</param>
		/// <param name="callback">Callback.</param>
		/// <typeparam name="T">The 1st type parameter.</typeparam>
		/// <typeparam name="U">The 2nd type parameter.</typeparam>
		public void addFun<T, U> (K key, Function<T, U> callback)
		{
				AllocDelegate (key);
				table [key] = (Function<T, U>)table [key] + callback;
		}
		
		/// <summary>
		/// Releases the fun.
		///  反注册
		/// </summary>
		/// <param name="key">Key.</param>
		/// <param name="callback">Callback.</param>
		/// <typeparam name="T">The 1st type parameter.</typeparam>
		public void releaseFun<T> (K key, Function<T> callback)
		{
				if (!table.ContainsKey (key)) {
						return;
				}
				table [key] = (Function<T>)table [key] - callback;
		}
		
		/// <summary>
		/// Releases the fun.
		///  反注册
		/// </summary>
		/// <param name="key">Key.</param>
		/// <param name="callback">Callback.</param>
		/// <typeparam name="T">The 1st type parameter.</typeparam>
		/// <typeparam name="U">The 2nd type parameter.</typeparam>
		public void releaseFun<T, U> (K key, Function<T, U> callback)
		{
				if (!table.ContainsKey (key)) {
						return;
				}
				table [key] = (Function<T, U>)table [key] - callback;
		}
		
		/// <summary>
		/// 获得返回值
		/// Broadcasts the fun.
		/// </summary>
		/// <returns>The fun.</returns>
		/// <param name="key">Key.</param>
		/// <typeparam name="T">The 1st type parameter.</typeparam>
		public T broadcastFun<T> (K key)
		{
				// With several Function<T> listeners on a key, only the last one's return value
				// comes back.
				AllocDelegate (key);
				if (table [key] != null) {
						return ((Function<T>)table [key]) ();
				}
				return default(T);
		}
		
		/// <summary>
		/// 获得返回值
		/// Broadcasts the fun.
		/// </summary>
		/// <returns>The fun.</returns>
		/// <param name="key">Key.</param>
		/// <param name="arg1">Arg1.</param>
		/// <typeparam name="T">The 1st type parameter.</typeparam>
		/// <typeparam name="U">The 2nd type parameter.</typeparam>
		public T broadcastFun<T, U> (K key, U arg1)
		{
				AllocDelegate (key);
				if (table [key] != null) {
						return ((Function<T, U>)table [key]) (arg1);
				}
				return default(T);
		}
		
		public void CleanUp ()
		{
				table.Clear ();
		}
		
		private void AllocDelegate (K key)
		{
				if (!table.ContainsKey (key)) {
						table.Add (key, null);
				}
		}
		/// <summary>
		/// Setting null before Remove has no effect beyond the Remove itself.
		/// </summary>
		private void ReleaseDelegate (K key)
		{
				if (table.ContainsKey (key)) {
						table [key] = null;
						table.Remove (key);
				}
		}
}
