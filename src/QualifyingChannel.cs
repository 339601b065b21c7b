/*
 * Shows a single button and a group button, which stay hidden from Start until InitChannelList
 * reveals them. A click on the button named SingleBtn joins the Photon lobby, and any click hides
 * both buttons again.
 */
using UnityEngine;
using System;


public class QualifyingChannel : BaseWin
{
    public UIButton mSingle;

    public UIButton mGroup;



    // Use this for initialization
    void Start()
    {
        HideBtn(false);

        UIEventListener.Get(mSingle.gameObject).onClick = ButtonClick;

        UIEventListener.Get(mGroup.gameObject).onClick = ButtonClick;
    }

    // Update is called once per frame
    void Update()
    {

    }
    void HideBtn(bool isShow)
    {
        mSingle.gameObject.SetActive(isShow);
        mGroup.gameObject.SetActive(isShow);
    }


    public void InitChannelList()
    {
        HideBtn(true);
    }

    void ButtonClick(GameObject button)
    {
        if (button.name.Equals("SingleBtn"))
        {
            PhotonNetwork.JoinLobby();
        }
        else
        {
        }
        // Hiding after every click blocks a second lobby join request until InitChannelList runs
        // again.
        HideBtn(false);
    }
}
