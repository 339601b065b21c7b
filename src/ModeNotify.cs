/*
 * Shared event hub keyed by ModeEvent that wraps one EventNotifyBase. Static Add, Release and
 * Broadcastmsg overloads take zero to three typed arguments, and the Fun variants register or call
 * handlers that return a value. Each static call forwards to a protected virtual instance method,
 * which forwards to the inner notifier. The null checks on Inst never return early, because the
 * getter creates the instance on demand.
 */
using Combat.Game;

public class ModeNotify
{
	/// <summary>
	/// Holds every registration of the singleton until CleanUp.
	/// </summary>
	private EventNotifyBase<ModeEvent> notify = new EventNotifyBase<ModeEvent>();
	private static ModeNotify mInst;
	/// <summary>
	/// Created on first access and kept for the process lifetime.
	/// </summary>
	public static ModeNotify Inst
	{
		get
		{
			if (ModeNotify.mInst == null)
			{
				ModeNotify.mInst = new ModeNotify();
			}
			return ModeNotify.mInst;
		}
	}
	/// <summary>
	/// The parameterless Callback overload, unlike the others, checks Inst through the property
	/// without the class prefix. The behaviour is the same.
	/// </summary>
	public static void Add(ModeEvent key, Callback callback)
	{
		if (Inst == null)
		{
			return;
		}
		ModeNotify.Inst.add(key, callback);
	}
	public static void Add<T>(ModeEvent key, Callback<T> callback)
	{
		if (ModeNotify.Inst == null)
		{
			return;
		}
		ModeNotify.Inst.add<T>(key, callback);
	}
	public static void Add<T, U>(ModeEvent key, Callback<T, U> callback)
	{
		if (ModeNotify.Inst == null)
		{
			return;
		}
		ModeNotify.Inst.add<T, U>(key, callback);
	}
	public static void Add<T, U, W>(ModeEvent key, Callback<T, U, W> callback)
	{
		if (ModeNotify.Inst == null)
		{
			return;
		}
		ModeNotify.Inst.add<T, U, W>(key, callback);
	}
	/// <summary>
	/// Fun handlers return a T. They are read back through BroadcastmsgFun.
	/// </summary>
	public static void AddFun<T>(ModeEvent key, Function<T> callback)
	{
		if (ModeNotify.Inst == null)
		{
			return;
		}
		ModeNotify.Inst.addFun<T>(key, callback);
	}
	/// <summary>
	/// Key-only release takes no delegate. The other Release overloads name the handler to remove.
	/// </summary>
	public static void Release(ModeEvent key)
	{
		if (ModeNotify.Inst == null)
		{
			return;
		}
		ModeNotify.Inst.release(key);
	}
	public static void Release(ModeEvent key, Callback callback)
	{
		if (ModeNotify.Inst == null)
		{
			return;
		}
		ModeNotify.Inst.release(key, callback);
	}
	public static void Release<T>(ModeEvent key, Callback<T> callback)
	{
		if (ModeNotify.Inst == null)
		{
			return;
		}
		ModeNotify.Inst.release<T>(key, callback);
	}
	public static void Release<T, U>(ModeEvent key, Callback<T, U> callback)
	{
		if (ModeNotify.Inst == null)
		{
			return;
		}
		ModeNotify.Inst.release<T, U>(key, callback);
	}
	public static void Release<T, U, W>(ModeEvent key, Callback<T, U, W> callback)
	{
		if (ModeNotify.Inst == null)
		{
			return;
		}
		ModeNotify.Inst.release<T, U, W>(key, callback);
	}
	public static void ReleaseFun<T>(ModeEvent key, Function<T> callback)
	{
		if (ModeNotify.Inst == null)
		{
			return;
		}
		ModeNotify.Inst.releaseFun<T>(key, callback);
	}
	public static void Broadcastmsg(ModeEvent key)
	{
		if (ModeNotify.Inst == null)
		{
			return;
		}
		ModeNotify.Inst.broadcast(key);
	}
	public static void Broadcastmsg<T>(ModeEvent key, T arg1)
	{
		if (ModeNotify.Inst == null)
		{
			return;
		}
		ModeNotify.Inst.broadcast<T>(key, arg1);
	}
	/// <summary>
	/// default(T) comes only from the null branch. Otherwise the inner notifier supplies the
	/// result.
	/// </summary>
	public static T BroadcastmsgFun<T>(ModeEvent key)
	{
		if (ModeNotify.Inst == null)
		{
			return default(T);
		}
		return ModeNotify.Inst.broadcastFun<T>(key);
	}
	public static void Broadcastmsg<T, U>(ModeEvent key, T arg1, U arg2)
	{
		if (ModeNotify.Inst == null)
		{
			return;
		}
		ModeNotify.Inst.broadcast<T, U>(key, arg1, arg2);
	}
	public static void Broadcastmsg<T, U, W>(ModeEvent key, T arg1, U arg2, W arg3)
	{
		if (ModeNotify.Inst == null)
		{
			return;
		}
		ModeNotify.Inst.broadcast<T, U, W>(key, arg1, arg2, arg3);
	}
	/// <summary>
	/// Clears every registration through the instance method, which can also be called directly.
	/// </summary>
	public static void CleanUpAll()
	{
		if (ModeNotify.Inst == null)
		{
			return;
		}
		ModeNotify.Inst.CleanUp();
	}
	/// <summary>
	/// Instance layer: each method hands its arguments unchanged to the matching method of notify.
	/// </summary>
	protected virtual void add(ModeEvent key, Callback callback)
	{
		this.notify.add(key, callback);
	}
	protected virtual void add<T>(ModeEvent key, Callback<T> callback)
	{
		this.notify.add<T>(key, callback);
	}
	protected virtual void add<T, U>(ModeEvent key, Callback<T, U> callback)
	{
		this.notify.add<T, U>(key, callback);
	}
	protected virtual void add<T, U, W>(ModeEvent key, Callback<T, U, W> callback)
	{
		this.notify.add<T, U, W>(key, callback);
	}
	protected virtual void addFun<T>(ModeEvent key, Function<T> callback)
	{
		this.notify.addFun<T>(key, callback);
	}
	protected virtual void release(ModeEvent key)
	{
		this.notify.release(key);
	}
	protected virtual void release(ModeEvent key, Callback callback)
	{
		this.notify.release(key, callback);
	}
	protected virtual void release<T>(ModeEvent key, Callback<T> callback)
	{
		this.notify.release<T>(key, callback);
	}
	protected virtual void release<T, U>(ModeEvent key, Callback<T, U> callback)
	{
		this.notify.release<T, U>(key, callback);
	}
	protected virtual void release<T, U, W>(ModeEvent key, Callback<T, U, W> callback)
	{
		this.notify.release<T, U, W>(key, callback);
	}
	protected virtual void releaseFun<T>(ModeEvent key, Function<T> callback)
	{
		this.notify.releaseFun<T>(key, callback);
	}
	protected virtual void broadcast(ModeEvent key)
	{
		this.notify.broadcast(key);
	}
	protected virtual void broadcast<T>(ModeEvent key, T arg1)
	{
		this.notify.broadcast<T>(key, arg1);
	}
	protected virtual void broadcast<T, U>(ModeEvent key, T arg1, U arg2)
	{
		this.notify.broadcast<T, U>(key, arg1, arg2);
	}
	protected virtual void broadcast<T, U, W>(ModeEvent key, T arg1, U arg2, W arg3)
	{
		this.notify.broadcast<T, U, W>(key, arg1, arg2, arg3);
	}
	/// <summary>
	/// Returns whatever the inner notifier yields for this key.
	/// </summary>
	protected virtual T broadcastFun<T>(ModeEvent key)
	{
		return this.notify.broadcastFun<T>(key);
	}
	public void CleanUp()
	{
		this.notify.CleanUp();
	}
}
