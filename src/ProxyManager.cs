/*
 * ProxyManager is a singleton registry of the game's proxy singletons, keyed by ProxyType.
 * InitProxys fills the registry; Update calls Update on each registered proxy. Clear ends and
 * disposes each one, then empties the registry. A proxy's End sets its own Instance to null, so
 * the next access after Clear builds a fresh object.
 */
using System.Collections.Generic;

public class ProxyManager
{
    private static ProxyManager _instance;

    public static ProxyManager Instance
    {
        get
        {
            if (_instance == null)
                _instance = new ProxyManager();
            return _instance;
        }
        set { _instance = value; }
    }

    private Dictionary<ProxyType, ProxyBase> _allProxys = new Dictionary<ProxyType, ProxyBase>();
    public Dictionary<ProxyType, ProxyBase> AllProxys
    {
        get { return _allProxys; }
    }

    public void InitProxys()
    {
        ProxyBase proxy = null;

        proxy =  ProxyActivity.Instance;
        // Each registration uses the indexer, so a second proxy with the same ProxyType replaces
        // the first rather than throwing.
        this._allProxys[proxy.ProxyType] = proxy;
        proxy =  ProxyChat.Instance;
        this._allProxys[proxy.ProxyType] = proxy;
        proxy =  ProxyPlayer.Instance;
        this._allProxys[proxy.ProxyType] = proxy;
        proxy =  ProxyQualifying.Instance;
        this._allProxys[proxy.ProxyType] = proxy;
        proxy =  ProxyRankList.Instance;
        this._allProxys[proxy.ProxyType] = proxy;
        proxy =  ProxyShopStore.Instance;
        this._allProxys[proxy.ProxyType] = proxy;
        proxy =  ProxyTask.Instance;
        this._allProxys[proxy.ProxyType] = proxy;
        proxy = ProxyGuild.Instance;
        this._allProxys[proxy.ProxyType] = proxy;
        proxy =  ProxyVip.Instance;
        this._allProxys[proxy.ProxyType] = proxy;
        proxy =  ProxyPlayerInfo.Instance;
        this._allProxys[proxy.ProxyType] = proxy;
        proxy =  ProxyHeartBeat.Instance;
        this._allProxys[proxy.ProxyType] = proxy;
        proxy =  ProxyQualifyingTeam.Instance;
        this._allProxys[proxy.ProxyType] = proxy;
        proxy =  ProxyLandingPrize.Instance;//登入天数奖励
        this._allProxys[proxy.ProxyType] = proxy;
        proxy =  ProxyLandingPrize.Instance;
        this._allProxys[proxy.ProxyType] = proxy;
        proxy =  ProxyBigData.Instance;
        this._allProxys[proxy.ProxyType] = proxy;
        proxy =  ProxyLuckRanage.Instance;
        this._allProxys[proxy.ProxyType] = proxy;

        proxy =  ProxyBattleResultInfo.Instance;
        this._allProxys[proxy.ProxyType] = proxy;

        // Reading ProxyData.Instance creates that singleton, but it is not stored in _allProxys,
        // so Update and Clear never reach it.
        proxy =  ProxyData.Instance;
    }

    public void Update() {
        // The non-generic enumerator walks the live dictionary, so adding or removing proxies
        // inside a proxy's Update would make MoveNext throw an InvalidOperationException.
        System.Collections.IDictionaryEnumerator ator = _allProxys.GetEnumerator();
        while (ator.MoveNext()) {
            ((ProxyBase) ator.Value).Update();
        }
    }

    public void Clear()
    {
        foreach (ProxyBase proxy in this._allProxys.Values)
        {
            // End runs before Dispose for each proxy. For the proxies shown, End clears the static
            // Instance.
            proxy.End();
            proxy.Dispose();
        }

        // Emptying the registry means InitProxys must run again before Update does anything.
        this._allProxys.Clear();
    }
}
