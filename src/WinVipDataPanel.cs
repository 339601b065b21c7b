/*
 * Shows the player's VIP level, progress toward the next level and the remaining activation time.
 * Init caches the maximum level once and runs UpdateUI. UpdateUI reads ProxyVip and ends in
 * UpdateTime, and Update refreshes the countdown about once a minute.
 */
using UnityEngine;
using System;

public class WinVipDataPanel : MonoBehaviour
{
    public UISprite VipSprite;

    public UISprite VipLv;

    public UISprite VipNextSprite;

    public UISprite VipNextLv;

    public UISlider ExpSlider;

    public UILabel valueLab;

    public GameObject ActivationRoot;

    public GameObject UnActivationRoot;

    public UILabel ActivationLeftTime;

    private float _updateTime;

    private int maxVipLevel = -1;

    void Update()
    {
        _updateTime += Time.deltaTime;
        // Frame time accumulates until 60 s, then resets after each refresh; minutes are the
        // smallest unit shown.
        if (_updateTime >= 60f)
        {
            UpdateTime();
            _updateTime = 0f;
        }
    }

    public void Init()
    {
        if (maxVipLevel == -1)
        {
            maxVipLevel = XmlsManager.Inst.vip.maxVipLevel;
        }
        UpdateUI();
    }

    public void UpdateUI()
    {
        Vip vipdata = ProxyVip.Instance.CurVipData;
        if (vipdata != null)
        {
            VipSprite.color = Color.white;
            VipLv.spriteName = vipdata.vippic1;
        }
        else
        {
            VipSprite.color = Color.white;
            VipLv.spriteName = "comm_1_num_0";
            VipLv.color = Color.white;
        }

        Vip nextLevelData = ProxyVip.Instance.NextLevelVipdata();
        if (nextLevelData != null)
        {
            // This is a reference comparison: when the next-level data is the same object as the
            // current one, the next-level sprites are hidden instead of tinted.
            if (ProxyVip.Instance.CurVipData == nextLevelData)
            {
                VipNextSprite.gameObject.SetActive(false);
                VipNextLv.gameObject.SetActive(false);
                
            }
            else
            {
                VipNextSprite.color = Color.black;
                VipNextLv.spriteName = nextLevelData.vippic1;
                VipNextLv.color = Color.black;
            }
        }

        float currentExp = ProxyVip.Instance.CurVipExp;
        // Without next-level data, the slider and label keep their previous values and only the
        // countdown refreshes.
        if (nextLevelData == null)
        {
            UpdateTime();
            return;
        }
        // The bar is capped at 1; e.g. 150 of 100
        // experience shows a full bar with orange text.
        float value = (float)currentExp / nextLevelData.exp;
        if (value > 1)
        {
            value = 1;
        }
        ExpSlider.value = value;
        // A reached threshold shows the whole pair in one color; otherwise the current and
        // required values get separate colors.
        if (currentExp >= nextLevelData.exp)
        {
            valueLab.text = string.Format("[ff9c00]{0}/{1}[-]", currentExp, nextLevelData.exp);
        }
        else
        {
            valueLab.text = string.Format("[36b1ff]{0}[-][ffffff]/{1}[-]", currentExp, nextLevelData.exp);
        }

        //activation
        UpdateTime();
    }

    private void UpdateTime()
    {
        if (ProxyVip.Instance.ActivationTime.CompareTo(DateTime.Now) > 0)
        {
            ActivationRoot.SetActive(true);
            UnActivationRoot.SetActive(false);
            TimeSpan timeSpan = ProxyVip.Instance.ActivationTime - DateTime.Now;
            string leftTime = null;
            // The largest nonzero unit is shown. Example: 1 day 5 h shows days 1, 3 h 20 min shows
            // hours 3, and 45 min shows minutes 45.
            if (timeSpan.Days > 0)
            {
                leftTime = string.Format(LanguageManager.GetText(LanguageKey.WINVIP_DATA_DAYS),timeSpan.Days);
            }
            else if (timeSpan.Hours > 0)
            {
                leftTime = string.Format(LanguageManager.GetText(LanguageKey.WINVIP_DATA_HOURS), timeSpan.Hours);
            }
            else
            {
                leftTime = string.Format(LanguageManager.GetText(LanguageKey.WINVIP_DATA_MINUTES), timeSpan.Minutes);
            }
            ActivationLeftTime.text = leftTime;
        }
        else
        {
            // An expiry at or before now shows the inactive root.
            ActivationRoot.SetActive(false);
            UnActivationRoot.SetActive(true);
        }
    }
}
