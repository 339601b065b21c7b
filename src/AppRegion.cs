/*
 * Builds one region's list of server entries under a grid and probes each server's ping.
 * InitRegion sorts the region and fills the grid. RefreshServers reuses existing entries, creates
 * new ones from the prefab only when the region has more servers than entries, and hides the extra
 * entries. Each shown entry sends its clicks to onSelect. Each server keeps a reference to its
 * entry object, so PingNet can message that entry when a ping completes.
 */
using UnityEngine;
using System;

using System.Collections.Generic;

public class AppRegion : MonoBehaviour {
	
	public Callback<AppServerItem> onSelect;
	public UIGrid grid;
	public UILabel title;
	private GameObject _prefab;
	private AppRemote.Region _region;
	
	private List< PingNet > _nets = new List< PingNet >();
	
	public class PingNet{
		private AppRemote.Remote _remote;
		private Ping _ping;
		private bool _isDone;
		
		private float time;
		public bool TimeOut{
			get{
				// The probe counts as timed out once more than two seconds of game time have
				// passed since Ping() stored the start time.
				return Time.time - time > 2.0f;
			}
		}
		public enum State{
			Done ,
			Running,
			None ,
			Destroy
		}
		
		private long _pingtime;
		
		private  State  _state = State.None;
		public State state{
			get{ 
				// Destroy stays as the reported state once it is set. In any other case the state
				// comes from the Ping object: None before Ping() is called, then Running until the
				// ping is done.
				if(_state == State.Destroy)return _state;
				if(_ping == null)
				{
					return State.None;
				}
				else{
					if(_ping.isDone )return State.Done;
					return State.Running;
				}
			}
		}
		public AppRemote.Remote remote{get{return _remote;}}
		
		public PingNet(AppRemote.Remote remote)
		{
			_remote = remote;
		}
	   
		public void Ping()
		{	
			_state = State.Running ;
			_ping = new Ping(remote.IP) ;
			time = Time.time ;
			_pingtime = System.DateTime.UtcNow.Ticks ;
		}
		
		public void Destroy()
		{
			_state = State.Destroy ;
			if(_ping != null)
				_ping.DestroyPing();
			
		}
		
		public void OnPingComplete()
		{	
			// A negative ping time falls back to a value derived from the start ticks stored in
			// Ping(), scaled by 0.8. The owning entry is then sent UpdateWifi, which needs
			// remote.item to be set by RefreshServers.
			remote.ping = _ping.time < 0 ? (int)( (__DateTime.GetTimeStampMs(_pingtime) ) * 0.8F ) : _ping.time  ;
			remote.item.SendMessage("UpdateWifi");
		}
		
		public override string ToString()
		{
			return remote.ToString();
		}

	}
	
	List<AppServerItem > _items = new List<AppServerItem>();
	public void InitRegion(AppRemote.Region region , GameObject prefab )
	{
		_region = region;
		_prefab = prefab;
		_region.Sort();
		RefreshServers(_region , _prefab);
	}
	
	
	
	public void RefreshServers(AppRemote.Region region , GameObject prefab)
	{
		title.text = region.name;
		List<AppRemote.Remote> data = region.group;
		
		// The loop runs to the larger of the server count and the entry count. For example, 5
		// servers and 3 entries creates 2 more entries, and 2 servers with 3 entries hides the
		// third.
		int length = (data.Count > _items.Count ) ?data.Count : _items.Count;
		
		for(int i = 0 ; i < length ; i ++)
		{	
			if(_items.Count <= i)
			{
				GameObject g = GameObject.Instantiate( prefab ) as GameObject;
				g.transform.parent = grid.transform;
				ExpandTools.Reset(g.transform );
				g.SetActive(true);
				_items.Add(  g.GetComponent<AppServerItem>() );
			}

			if(data.Count > i)
			{
				_items[i].gameObject.SetActive(true);
				_items[i].onClick = OnSelect;
				_items[i].SetData( data[i] );
				data[i].item = _items[i].gameObject;
			}
			else
			{
				_items[i].gameObject.SetActive(false);			
			}
		}
		
		grid.repositionNow = true;
	}
	
	private void OnSelect(AppServerItem item)
	{
		if(onSelect != null){
			onSelect(item);
		}
	}
}
