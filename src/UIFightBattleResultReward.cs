/*
 * Shows a slide-in panel listing each reward from ProxyBattleResultInfo together with its item and
 * player. Init builds one item per reward from a hidden template, places the panel folded off to
 * the right and then slides it open through show. Clicking the mask calls InvokeMovefolding, which
 * toggles between the open and folded positions and updates the mask and arrow to match. isMove
 * records which of the two states the panel is in.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Collections;
using CSUI.Core;
using UIAdaption;
using static DataBase;
using static TimerSystem;

public class UIFightBattleResultReward : VRMonoBehaviour {
    public GameObject ItemPrefab;
    public UIGrid grid;
    public UISprite mask;
    public UISprite Arrow;

    public GameObject effect;
    /// <summary>
    /// True while the panel is open; Init sets it to false and show flips it to true.
    /// </summary>
    bool isMove;
	
    List<RewardItem> _rewardList = new List<RewardItem>();

    public void Init()
    {
        CSUI.Core.GameUtility.SetTargetMinPanel(gameObject, 60);
        UIEventListener.Get(mask.gameObject).onClick = BtnBgButton;
        isMove = false;    
        ((GameObject)ItemPrefab).gameObject.SetActive(false);
        var list = ProxyBattleResultInfo.Instance.rewardList;
        // With no rewards, the panel hides itself and nothing else is set up.
        if (list == null || list.Count <= 0) {
            gameObject.SetActive(false);
            return;
        }
        gameObject.SetActive(true);
        mask.alpha = 0;
        // The folded x is 185 times the x scale, so 185 at scale 1; InvokeMovefolding folds back
        // to the same offset.
        var width = transform.localScale.x;
        width = 185 * width;
        gameObject.transform.localPosition = new Vector3(width,
                                                         gameObject.transform.localPosition.y,
                                                         gameObject.transform.localPosition.z);
        var count = list.Count;
        effect.SetActive(false);
        // The effect shows only with more than 4 rewards.
        effect.SetActive(count > 4 ? true : false);
        for (int i = 0; i < count; ++i)
        {
            var item = CreateItem();
            EquipTool.GetUIBaseByID(list[i].itemID, ref item.ui);
            item.Init(item.ui, list[i].num);
            // Items get 1-based positions and the player id of their reward.
            item.InitPlayerInfo(i+1,list[i].playerId);
        }
        grid.enabled = true;
        StartCoroutine(show());
        // The proxy list is cleared only after the items have been built from it.
        ProxyBattleResultInfo.Instance.Clear();
    }

    void BtnBgButton(GameObject btn)
    {
        InvokeMovefolding();
    }

    /// <summary>
    /// Opens the panel by tweening it to Vector3.one over 1 and enabling the mask collider, so a
    /// later click can fold it again; the final wait does nothing after that.
    /// </summary>
    IEnumerator show()
    {
        isMove = !isMove;
        if (isMove)
        {
            TweenPosition.Begin(gameObject, 1, Vector3.one);
            mask.alpha = 0.5f;
            mask.GetComponent<BoxCollider>().enabled = true;
            Arrow.transform.localRotation = Quaternion.Euler(Arrow.transform.localRotation.x, -180, Arrow.transform.localRotation.y); 
        }
        yield return new WaitForSeconds(1);
    }

    public void InvokeMovefolding()
    {
        isMove = !isMove;
        if (isMove)
        {
            TweenPosition.Begin(gameObject, 1, Vector3.one);
        }
        else
        {
            var width = transform.localScale.x;
            width = 185 * width;
            TweenPosition.Begin(gameObject, 1, new Vector3(width, transform.localPosition.y, transform.localPosition.z));
        }

        // The arrow's yaw is 180 when open and 0 when folded; the mask blocks clicks and has alpha
        // 0.5 only while open.
        var h = isMove ? 180 : 0;
        var collideTrance = isMove ? true : false;
        mask.transform.GetComponent<BoxCollider>().enabled = collideTrance;
        mask.alpha = isMove ? 0.5f : 0;
        Arrow.transform.localRotation = Quaternion.Euler(Arrow.transform.localRotation.x, h, Arrow.transform.localRotation.y);
    }

    RewardItem CreateItem()
    {
        // Clones are parented to the grid at unit scale and kept in _rewardList.
        var item = ((GameObject)Instantiate(ItemPrefab)).GetComponent<RewardItem>();
        item.gameObject.SetActive(true);
        item.transform.parent = grid.transform;
        item.transform.localScale = Vector3.one;
        _rewardList.Add(item);
        return item;
    }
    public static GameObject Load(GameObject root)
    {
        var obj = Resources.Load("Hud/UIFightComponent/UIFightBattleResult/UIFightUIBattleResultReward", typeof(GameObject)) as GameObject;
        obj = Instantiate(obj) as GameObject;
        obj.transform.parent = root.transform;
        obj.transform.Reset();
        Adaption(obj);
        return obj;
    }
    /// <summary>
    /// Runs ReAdaption when the object has a UIAdaption component and does nothing otherwise.
    /// </summary>
    public static void Adaption(GameObject go)
    {
        UIAdaption.UIAdaption uiAdaption = go.GetComponent<UIAdaption.UIAdaption>();
        if (uiAdaption != null)
        {
            uiAdaption.ReAdaption();
        }
    }
}
