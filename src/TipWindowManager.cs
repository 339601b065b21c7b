/*
 * Shows a two-line tip box with the given text and a fixed notice. It sizes the background to both
 * labels plus 10 pixels and places the second line. The box scales in from zero over 0.2 seconds,
 * and a click on it scales it back to zero.
 */
using System;
using CSUI.Core;
using UnityEngine;
using Object = System.Object;

public class TipWindowManager : MonoBehaviour
{
    public GameObject tweenObj;
    public UILabel tipOne;
    public UILabel tipTwo;
    public UISprite background;

    public void Show(string str = "")
    {
        tipOne.text = str;
        tipTwo.text = LanguageManager.GetText(LanguageKey.WINVIP_NOTICE_PM_NOTICE0);
        // Label heights of 40 and 30 give a background height of 80.
        background.height = tipOne.height + tipTwo.height + 10;
        // With a background y of 0 and those heights, the second label goes to y = 0 - 40 + 30 -
        // 15 = -25.
        int hight = (int)background.transform.localPosition.y - tipOne.height + tipTwo.height - 15;
        tipTwo.transform.localPosition = new Vector3(tipTwo.transform.localPosition.x, hight, tipTwo.transform.localPosition.z);
        tweenObj.transform.localScale = Vector3.zero;
        TweenScale.Begin(tweenObj, 0.2f, Vector3.one);
        // The handler removes itself when clicked, so each Show adds one handler and one click
        // removes it.
        UIEventListener.Get(tweenObj).onClick += BtnCloseMask;
    }

    private void BtnCloseMask(GameObject cliclObj)
    {
        UIEventListener.Get(tweenObj).onClick -= BtnCloseMask;
        TweenScale.Begin(tweenObj, 0.2f, Vector3.zero);
    }
}
