/*
 * Base behaviour for windows. It offers helpers that find a named child and set its label text,
 * sprite, tint or active state, plus open and close animations and closing through HudManager.
 * PlayAnimation starts every UIAnimation in AnimationList and stores a callback. LateUpdate then
 * polls each frame and fires that callback once all animations report finished. Close and
 * MainMenuReturn both act on HudBase.HudType, so they do nothing while HudBase is unset.
 */
using System.Collections.Generic;
using UnityEngine;

public class BaseWin : VRMonoBehaviour
{
    public Transform m_selfTransform;
    public CloseType m_closeType;
    /// <summary>
    /// Everything added here is destroyed with DestroyImmediate, assets included, when this window
    /// is destroyed.
    /// </summary>
    protected List<GameObject> m_gameobjectList = new List<GameObject>();
    [SerializeField]
    public List<UIAnimation> AnimationList;
    public HudBase HudBase;
    protected void updateLabelShow(Transform obj,string labelName,string labelShow)
    {
        
        // FindChild searches under obj only, and the text is set only when the found child carries
        // a UILabel.
        Transform labelTran = obj.FindChild(labelName);
        UILabel label = labelTran.GetComponent<UILabel>();
        if (label == null)
            return;
        label.text = labelShow;
    }

    protected void updateSpriteImage(Transform obj, string spriteName, string showImageName, bool makePerfect = false, UIAtlas atlas=null)
    {
        Transform labelTran = obj.FindChild(spriteName);
        UISprite image = labelTran.GetComponent<UISprite>();
        if (image == null)
            return;
        // The atlas is swapped before the name is set, so showImageName is looked up in the new
        // atlas; with no atlas the sprite keeps its current one.
        if (atlas != null)
            image.atlas = atlas;
        image.spriteName = showImageName;
        // MakePixelPerfect resizes the sprite to the chosen image's native pixel size.
        if (makePerfect)
            image.MakePixelPerfect();
    }

    /// <summary>
    /// 窗体打开关闭动画
    /// </summary>
    public virtual void PlayAnimation(bool forward, Callback callBack = null)
    {
        if (AnimationList != null)
        {
            if (AnimationList.Count != 0)
            {
                foreach (UIAnimation ua in AnimationList)
                {
                    if (ua != null)
                    {
                        if (forward)
                        {
                            ua.PlayForward();
                        }
                        else
                        {
                            ua.PlayReverse();
                        }                       
                    }               
                }
            }
        }
        // Replaces any callback still waiting; LateUpdate fires it once every animation is done,
        // or on the next LateUpdate when the list is null or empty.
        _animaFinish = callBack;

        // Only panels of level NestPanel ask the main menu for their background here.
        if(HudBase !=null && HudBase.HudLevelType==HudLevelType.NestPanel)
        {
            ShowSceneDiffBg();
        }
            
    }

    /// <summary>
    /// 窗体需要的背景
    /// </summary>
    public virtual void ShowSceneDiffBg()
    {
        if (HudBase != null)
        {
            WinMainMenu.Instance.ShowSceneDiffBg(HudBase .HudReturnBgType);
        }
    }

    protected void SetCollorClear(Transform obj, string spriteName)
    {
        Transform labelTran = obj.FindChild(spriteName);
        UISprite image = labelTran.GetComponent<UISprite>();
        if (image == null)
            return;

        image.color = Color.white;

    }
    //vAtlas 如果是第三方资源，需要提供相应的资源给到用户
    protected void updateSpriteImageFromOtherAtlas(Transform obj, string spriteName, string showImageName,UIAtlas vAtlas)
    {
        Transform labelTran = obj.FindChild(spriteName);
        UISprite image = labelTran.GetComponent<UISprite>();
        if (image == null)
            return;
        // Unlike updateSpriteImage, a null atlas is logged and the sprite is left untouched.
        if (vAtlas == null)
        {
            Debug.Log("请设置对应的图集");
            return;
        }
        image.atlas = vAtlas;
        image.spriteName = showImageName;

    }

    public virtual void onClose()
    {
        Close();
    }

    //获取要事件响应的GameObject 可以根据路径来获取，也可以是直接的名字,支持直接路径一级级获取也可以一次性
    protected GameObject getGameObjForEvent(Transform tran, string namePath)
    {
        // Walks the path one level at a time: for "a/b/c" it finds a under tran, b under a, then
        // c; once a level is missing tran stays null and null is returned.
        string[] nameList = namePath.Split('/');
        for (int i = 0; i < nameList.Length; i++)
        {
            if (tran != null)
            {
                tran = tran.FindChild(nameList[i]);
            }
        }
        if (tran != null)
            return tran.gameObject;
        return null;
    }

    protected void changeShowActive(Transform tran,string nameURL, bool isShow)
    {
        GameObject curGO = getGameObjForEvent(tran,nameURL);
        if (curGO == null)
            return;
        curGO.SetActive(isShow);
    }

    protected void changeShowActive(string nameURL, bool isShow)
    {
        // This overload resolves the path from m_selfTransform and does nothing while that is
        // unset.
        if (m_selfTransform == null)
            return;
        GameObject curGO = getGameObjForEvent(m_selfTransform, nameURL);
        if (curGO == null)
            return;

        curGO.SetActive(isShow);
    }

    protected void changeShowActive(Transform tran, bool isShow)
    {
        if ( tran == null)
            return;

        tran.gameObject.SetActive(isShow);
    }

    protected void changeShowActive(GameObject gameObj, bool isShow)
    {
        if (gameObj == null)
            return;
        gameObj.SetActive(isShow);
    }

    /// <summary>
    /// 设置图片置灰
    /// </summary>
    protected void SetCollorBlack(GameObject vObj)
    {
        // GetComponentsInChildren without includeInactive covers vObj and its active children
        // only; each sprite found is tinted mid grey (0.5, 0.5, 0.5).
        UISprite[] renderArr = vObj.GetComponentsInChildren<UISprite>();
        for (int i = renderArr.Length - 1; i > -1; i--)
            renderArr[i].color = new Color(0.5f, 0.5f, 0.5f);
    }

    /// <summary>
    /// 设置图片正常
    /// </summary>
    protected void SetCollorClear(GameObject vObj)
    {
        // White is the neutral tint, undoing SetCollorBlack on the same set of sprites.
        UISprite[] renderArr = vObj.GetComponentsInChildren<UISprite>();
        for (int i = renderArr.Length - 1; i > -1; i--)
            renderArr[i].color = Color.white;
    }

    void OnDestroy()
    {
        if (m_gameobjectList != null)
            for (int i = 0; i < m_gameobjectList.Count; i++)
            {
                // The true argument lets DestroyImmediate remove assets too; slots are nulled, so
                // the list keeps its length.
                DestroyImmediate(m_gameobjectList[i], true);
                m_gameobjectList[i] = null;
            }
    }

    /// <summary>
    /// 关闭挂件
    /// </summary>
    public void Close()
    {
        if (HudBase != null)
        {
            HudManager.Instance.CloseHud(HudBase.HudType);
        }
    }

    /// <summary>
    /// 初始化
    /// </summary>
    public virtual void Init()
    {
    }


    //通知动画结束
    Callback _animaFinish;

    void LateUpdate()
    {
        if (AnimationList != null && AnimationList.Count > 0)
        {
            // A null entry counts as finished. Example: three entries, one null and one finished,
            // give 2 of 3, so the callback waits.
            int finishedCount = 0;
            for (int i = 0; i < AnimationList.Count; i++)
            {
                if (AnimationList[i] == null || AnimationList[i].IsFinish)
                    finishedCount++;
            }
            if (_animaFinish != null && finishedCount >= AnimationList.Count)
            {
                // Cleared right after running, so the callback fires once per PlayAnimation or
                // CallAnimaFinish.
                _animaFinish();
                _animaFinish = null;
            }
        }
        else if (_animaFinish != null)
        {
            _animaFinish();
            _animaFinish = null;
        }
    }

    public void CallAnimaFinish(Callback callBack)
    {
        // Sets the callback without starting animations; it fires when the ones already running
        // finish.
        _animaFinish = callBack;
    }

    public virtual bool MainMenuReturn(bool clearAll =false)
    {
        if (HudBase != null)
        {
            // clearAll is passed on as clearHasHuds; the result is HudManager's, or false when
            // HudBase is unset.
            return HudManager.Instance.CloseHud(HudBase.HudType, clearHasHuds: clearAll);
        }
        return false;
    }

    //goto
    public virtual void GoTo(string[] paramss)
    {
    }
}
