/*
 * Loads queued units of assets one after another for combat transactions, driven by calls to
 * OnUpdate from its owner. Each asset of the current unit is loaded as an async group, and its
 * objects are stored in the shared cache. When Next reports no more assets, the finish callback
 * receives the unit's transaction.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using Combat.Controller;

public class AyncLoaderQueue
{

	public void Begin(Callback<CombatBehaviourTransaction.TXN> onLoadFinish, CombatBehaviourTransaction.LoaderUnit unit)
	{
		// All queued units share one callback, so each Begin replaces the callback that earlier
		// units report to; a unit with no assets finishes at once.
		this._onLoadFinish = onLoadFinish;
		if(unit.assets.Count <= 0)
		{
			if(_onLoadFinish != null)
			{
				_onLoadFinish.Invoke(unit.txn);
			}
			return;
		}
		_q.Enqueue(unit);
	}

	public void OnUpdate()
	{
		if (this._q.Count > 0 && this._cur == null)
		{
			isComplete = false;
			this._cur = this._q.Dequeue();
			this._cur.Next();
		}

		if (this._cur != null)
		{
			if (isComplete)
			{
				isComplete = false;
				if (this._onLoadFinish != null)
				{
					this._onLoadFinish.Invoke(this._cur.txn);
				}
				this._cur = null;
			}
			else if (this._cur.isNexting())
			{
				AssetCache.Inst.AyncLoadAssetByGroup(this._cur.asset.type, this._cur.asset.name, new OnAyncLoaderOneResource(this.OnAyncLoaderOneResource));
			}
		}
	}

	private CombatBehaviourTransaction.LoaderUnit _cur = null;
	public void OnAyncLoaderOneResource(AssetType type, string name, Object asset, float progress)
	{
		AssetCache.Inst.onLoaderOneResource(type, name, asset);
		if (progress >= 1f && this._cur != null)
		{
			if (this._cur.Next() == false)
			{
				if (this._q.Count == 0)
				{
					isComplete = true;
				}
				else
				{
					isComplete = true;
				}
			}
		}
	}

	private Callback<CombatBehaviourTransaction.TXN> _onLoadFinish = null;
	private Queue<CombatBehaviourTransaction.LoaderUnit> _q = new Queue<CombatBehaviourTransaction.LoaderUnit>();
	private bool isComplete = false;
}
