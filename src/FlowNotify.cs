/*
 * Gives the program one event hub keyed by ushort, created on first use. The static Add, Release
 * and Broadcastmsg overloads forward to the single instance from Inst. Its protected virtual
 * methods forward again to one EventNotifyBase<ushort>. Handlers take zero to three arguments, and
 * Function<T> handlers return a value. Each is registered, removed and invoked per key. Inst only
 * ever creates a plain FlowNotify, so the static API always goes through this class's own
 * forwarding methods.
 */
#region using


#endregion

/// <summary>
/// @Description: 流程消息通知句柄
/// </summary>
public class FlowNotify 
{	
	public static FlowNotify Inst
	{
		get
		{ 
			// Created on first access and kept for the rest of the run. CleanUpAll empties its
			// registrations but does not replace the instance.
			if( mInst == null )
				mInst = new FlowNotify();
			return mInst;
		}
	}
	private static FlowNotify mInst;
	
	public static void Add( ushort key, Callback callback )
	{
		if( Inst == null )
			return;
		
		Inst.add( key, callback );
	}
	
	public static void Add<T>( ushort key, Callback<T> callback )
	{
		if( Inst == null )
			return;
		
		Inst.add<T>( key, callback );
	}
	
	public static void Add<T,U>( ushort key, Callback<T,U> callback )
	{
		if( Inst == null )
			return;
		
		Inst.add<T,U>( key, callback );
	}
	
	public static void Add<T,U,W>( ushort key, Callback<T,U,W> callback )
	{
		if( Inst == null )
			return;
		
		Inst.add<T,U,W>( key, callback );
	}
	
	public static void AddFun<T>( ushort key, Function<T> callback )
	{
		if( Inst == null )
			return;
		Inst.addFun<T>( key, callback );
	}
	
	/// <summary>
	/// The key-only overload gives the hub no handler. The other Release overloads pass the exact
	/// handler to remove, which must be the same delegate that was added.
	/// </summary>
	public static void Release( ushort key )
	{
		if( Inst == null )
			return;
		
		Inst.release( key );
	}
	
	public static void Release( ushort key, Callback callback )
	{
		if( Inst == null )
			return;
		
		Inst.release( key, callback );
	}
	
	public static void Release<T>( ushort key, Callback<T> callback )
	{
		if( Inst == null )
			return;
		
		Inst.release<T>( key, callback );
	}
	
	public static void Release<T,U>( ushort key, Callback<T,U> callback )
	{
		if( Inst == null )
			return;
		
		Inst.release<T,U>( key, callback );
	}
	
	public static void Release<T,U,W>( ushort key, Callback<T,U,W> callback )
	{
		if( Inst == null )
			return;
		
		Inst.release<T,U,W>( key, callback );
	}
	
	public static void ReleaseFun<T>( ushort key, Function<T> callback )
	{
		if( Inst == null )
			return;
		
		Inst.releaseFun<T>( key, callback );
	}
	
	/// <summary>
	/// Broadcast overloads match the Add overloads in argument count, from zero to three, and use
	/// the same key.
	/// </summary>
	public static void Broadcastmsg( ushort key )
	{
		if( Inst == null )
			return;
		
		Inst.broadcast( key );
	}
	
	public static void Broadcastmsg<T>( ushort key, T arg1 )
	{
		if( Inst == null )
			return;
		
		Inst.broadcast<T>( key, arg1 );
	}
	/// <summary>
	/// Returns default(T) when there is no instance, otherwise the hub's result for the key.
	/// </summary>
	public static T BroadcastmsgFun<T>( ushort key)
	{
		if( Inst == null )
			return default(T);
		return Inst.broadcastFun<T>(key);
	}
	
	public static void Broadcastmsg<T,U>( ushort key, T arg1, U arg2 )
	{
		if( Inst == null )
			return;
		
		Inst.broadcast<T,U>( key, arg1, arg2 );
	}
	
	public static void Broadcastmsg<T,U,W>( ushort key, T arg1, U arg2, W arg3 )
	{
		if( Inst == null )
			return;
		
		Inst.broadcast<T,U,W>( key, arg1, arg2, arg3 );
	}

	
	/// <summary>
	/// Clears every registration in the hub but keeps the instance.
	/// </summary>
	public static void CleanUpAll()
	{
		if(Inst == null)
			return ;
		
		Inst.CleanUp();
	}
	
	/// <summary>
	/// Each protected method passes its arguments unchanged to notify, the only place where
	/// registrations are stored.
	/// </summary>
	protected virtual void add( ushort key, Callback callback )
	{
		notify.add( key, callback );
	}
	
	protected virtual void add<T>( ushort key, Callback<T> callback )
	{
		notify.add<T>( key, callback );
	}
	
	protected virtual void add<T,U>( ushort key, Callback<T,U> callback )
	{
		notify.add<T,U>( key, callback );
	}
	
	protected virtual void add<T,U,W>( ushort key, Callback<T,U,W> callback )
	{
		notify.add<T,U,W>( key, callback );
	}
	
	protected virtual void addFun<T>( ushort key, Function<T> callback )
	{
		notify.addFun<T>( key, callback );
	}
	
	protected virtual void release( ushort key )
	{
		notify.release( key );
	}
	
	protected virtual void release( ushort key, Callback callback )
	{
		notify.release( key, callback );
	}
	
	protected virtual void release<T>( ushort key, Callback<T> callback )
	{
		notify.release<T>( key, callback );
	}
	
	protected virtual void release<T,U>( ushort key, Callback<T,U> callback )
	{
		notify.release<T,U>( key, callback );
	}
	
	protected virtual void release<T,U,W>( ushort key, Callback<T,U,W> callback )
	{
		notify.release<T,U,W>( key, callback );
	}
	
	protected virtual void releaseFun<T>( ushort key, Function<T> callback )
	{
		notify.releaseFun<T>( key, callback );
	}
	
	protected virtual void broadcast( ushort key )
	{
		notify.broadcast( key );
	}
	
	protected virtual void broadcast<T>( ushort key, T arg1 )
	{
		notify.broadcast<T>( key, arg1 );
	}
	
	protected virtual void broadcast<T,U>( ushort key, T arg1, U arg2 )
	{
		notify.broadcast<T,U>( key, arg1, arg2 );
	}
	
	protected virtual void broadcast<T,U,W>( ushort key, T arg1, U arg2, W arg3 )
	{
		notify.broadcast<T,U,W>( key, arg1, arg2, arg3 );
	}
	
	protected virtual T broadcastFun<T>(ushort key)
	{
		return notify.broadcastFun<T>(key);
	}
	
	public void CleanUp()
	{ 
		notify.CleanUp();
	}
	
	/// <summary>
	/// Holds every key-to-handler registration for this instance. Add, Release, broadcast and
	/// CleanUp all act on it.
	/// </summary>
	private EventNotifyBase<ushort> notify = new EventNotifyBase<ushort>();
}
