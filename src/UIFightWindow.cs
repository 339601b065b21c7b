/*
 * A fight HUD window whose crosshair size comes from weapon accuracy plus a spread value.
 * FightChangeTability raises the spread, and each frame eases it back. Every Update eases the
 * spread, clamps it to the range 0 to maxTability, reports it through onDeltaTability, resizes the
 * crosshair, and reports onAtkHover(true) while the attack button is held. Awake wires the button
 * callbacks.
 */
using UnityEngine;

public class UIFightWindow : MonoBehaviour, IWindow
{
    public Callback<bool> onAtkHover;
    public Callback<float> onDeltaTability;
    public Callback<GameObject> onBtnClick;

    public UISprite crosshair;
    public GameObject hover_atk;

    public GameObject[] clickBtns;

    //设置当前武器精准度
    public float accuray;
    public float maxTability;

    protected float replyTability;
    protected bool isAtking;

    public float smooth = 0.3f;


    #region IWidget
    public virtual void Show(object[] param,Callback oncallback = null)
    {
        gameObject.SetActive(true);
    }

    public virtual void Hide()
    {
        gameObject.SetActive(false);
    }

    public virtual void Close(bool cancel = false)
    {
        Destroy(gameObject);
    }
    #endregion


    //初始化
    void Awake()
    {
        UIEventListener.Get(hover_atk).onPress = OnAtkPress;

        int length = clickBtns.Length;
        for (int i = 0; i < length; i++)
        {
            UIEventListener.Get(clickBtns[i]).onClick = OnOtherClick;
        }
        // The array is read only once here; the listeners stay on the button objects after it is
        // set to null.
        clickBtns = null;
    }

    public virtual void OnSetCrosshairColor(Color color)  //设置准心颜色
    {
        crosshair.color = color;
    }

    public virtual void OnCrosshairHide(bool enable)
    {
        crosshair.enabled = enable;
    }

    public virtual void OnCloseUIController(bool enable)
    {
        crosshair.enabled = enable;
        hover_atk.SetActive(enable);
    }

    protected virtual void Update()
    {
        if(replyTability > 0)
        {
            // Eases toward accuray, not toward zero, at a rate of deltaTime/smooth. With smooth
            // 0.3 at 60 fps, the spread moves about 5.6% of the gap each frame. A spread at or
            // below 0 snaps to 0 and stays there until FightChangeTability raises it.
            replyTability = Mathf.Lerp(replyTability,accuray,Time.deltaTime/smooth);
        }
        else
        {
            replyTability = 0;
        }

        // With maxTability at 0, the spread is held at 0.
        replyTability = Mathf.Clamp(replyTability,0,maxTability);

        if (onDeltaTability != null)
        {
            onDeltaTability(replyTability);
        }

        UpdateCrosshair();

        // Only a true value is ever passed; release sets isAtking false, which stops the calls.
        if (isAtking && onAtkHover != null)
        {
            onAtkHover(isAtking);
        }
    }

    //包括枪械配件变化导致 的精准度改变
    protected virtual void ChangerWeaponAccuracy(float accuray)
    {
        replyTability = 0;
        this.accuray = accuray;
        UpdateCrosshair();
    }

    protected virtual void ChangerWeaponMaxTability(float maxTability)
    {
        this.maxTability = maxTability;
    }

    protected virtual void FightChangeTability(float tability)
    {
        replyTability +=tability;
        replyTability = Mathf.Clamp(replyTability, 0, maxTability);
    }

    protected virtual void OnAtkPress(GameObject go,bool state)
    {
        isAtking = state;
    }

    protected void OnOtherClick(GameObject go)
    {
        if(onBtnClick != null)
        {
            onBtnClick(go);
        }
    }

    protected virtual void UpdateCrosshair()
    {
        // For example, accuray 0.02, spread 0.01 and a screen height of 1080 give 0.03 × 1080 + 51
        // = 83.4, so the crosshair is 83 px. It is 51 px when both values are zero.
        float size = (accuray + replyTability) * Screen.height+51;

        crosshair.width = (int)size;
        crosshair.height = (int)size;
    }


}
