/*
 * Shows either a free button or a video button with a cooldown for the small-bag draw, chosen by
 * comparing GameStaticData.currSmallbag with the limits passed to init. Start polls showcd every
 * 0.5 s, which darkens and disables the video button while the cooldown runs or once the maximum
 * is reached.
 */
using System;
using UnityEngine;

public class samllbagFireBtn : MonoBehaviour
{

    public UILabel cdlab;
    public GameObject seeVedioBtn;
    public UILabel SeeVedioBtnLab;
    public GameObject freeBtn;
    public UISprite vediobg;
    public UILabel cdOver;
    private float cdtime;
    private bool isshow = false;
    private int MaxNum;
    private int FreeNum;
    private DateTime saveTime;
    private int leftTime;

    // Use this for initialization
    void Start()
    {
        InvokeRepeating("showcd", 0f, .5f);
    }

    /// <summary>
    /// Below freeNum only the free button shows; at or above it, the video button shows with the
    /// countdown, and above it the countdown starts from GameStaticData.saveTime. At or past
    /// Maxnum, both buttons hide. cd becomes the cooldown length in seconds.
    /// </summary>
    public void init(float cd, int Maxnum, int freeNum)
    { 
        if (GameStaticData.currSmallbag > freeNum)
        {
            saveTime = GameStaticData.saveTime;
            seeVedioBtn.SetActive(true);
            freeBtn.SetActive(false);
            isshow = true;
        }
        else if (GameStaticData.currSmallbag == freeNum)
        {
            seeVedioBtn.SetActive(true);
            freeBtn.SetActive(false);
            isshow = true;
            cdtime = 0;
        }
        else
        {
            freeBtn.SetActive(true);
            seeVedioBtn.SetActive(false);
            isshow = false;
        }

        cdtime = cd;
        cdlab.gameObject.SetActive(isshow);
        MaxNum = Maxnum;
        FreeNum = freeNum;
        if (GameStaticData.currSmallbag >= MaxNum)
        {
            freeBtn.SetActive(false);
            seeVedioBtn.SetActive(false);
        }
    }


    private void showcd()
    {
        // Once the maximum is reached, the video button stays dark and unclickable with the
        // finished text, whatever the cooldown.
        if (GameStaticData.currSmallbag >= MaxNum)
        {
            vediobg.color = Color.black;
            seeVedioBtn.GetComponent<BoxCollider>().enabled = false;
            cdOver.gameObject.SetActive(true);
            cdlab.gameObject.SetActive(true);
            SeeVedioBtnLab.text = LanguageManager.GetText(LanguageKey.WINRAID_RAIDPVEFREEMOPUP_6);
            return;
        }
        if (isshow)
        {
            if (cdlab != null)
            {
                // Remaining seconds are the cooldown minus the time elapsed since saveTime: cd 300
                // with 120 s elapsed gives 180.
                int s = (int)cdtime;
                DateTime t1 = saveTime;
                DateTime t2 = DateTime.UtcNow;
                leftTime = s - (int)(t2 - t1).TotalSeconds;
                string timestr = GTool.FormatTimeDes(leftTime);
                cdlab.text = timestr;
            }
            if (leftTime > 0)
            {
                vediobg.color = Color.black;
                seeVedioBtn.GetComponent<BoxCollider>().enabled = false;
                cdOver.gameObject.SetActive(true);
                cdlab.gameObject.SetActive(true); 
            }
            else
            {
                seeVedioBtn.GetComponent<BoxCollider>().enabled = true;
                vediobg.color = Color.white;
                cdOver.gameObject.SetActive(false);
                cdlab.gameObject.SetActive(false);
            }
        }

    }
}
