/*
 * Turns queued text and press info into popups. In PT_INFO mode Update takes at most one string
 * from InfoQueue every 0.5 seconds; in other modes it shows every text buffered by AddTextInfo in
 * one frame. Each text is wrapped in an NGUI color tag, built from textpopPrefab and handed to
 * popInfoList. FixedUpdate shows one SuspensionPrefab popup for the pressed SuspensionInfoQueue
 * item while the press lasts and destroys it on release.
 */
using UnityEngine;
using System.Collections;

public class TextInfoPopupManager : MonoBehaviour {
	
	public UIPopInfoList popInfoList;
	public GameObject textpopPrefab;
	public GameObject SuspensionPrefab;
	
	private float time;
	private float startTime;
	
	private float lastPopTextTime;
	
	private ArrayList texts;
	private float lastAddTime = 0;
	
	public static TextInfoPopupManager instance;

    void Start()
    {
        lastPopTextTime = 0f;
        time = 0f;
        if (popInfoList.popupType == UIPopInfoList.PopupType.PT_CHAT)
        {
            // Only a PT_CHAT manager registers as the static instance.
            instance = this;
        }

        startTime = Time.time;
        texts = new ArrayList();
    }

	public void AddTextInfo(string text)
	{
		Debug.Log("AddTextInfo -> " +  text);
		// Only a text equal to the last buffered one is dropped; older duplicates are still added.
		if (texts.Count > 0 && object.Equals(texts[texts.Count - 1], text))
		{
			return;
		}
		Debug.Log(this + " ; " + text);		
		texts.Add(text);
	}
	
	void Update()
	{
		if (popInfoList.popupType == UIPopInfoList.PopupType.PT_INFO)
		{
			if(InfoQueue.I.infos.Count == 0)
			{
				return;
			}
			if (Time.time - lastPopTextTime > 0.5f)
			{
				lastPopTextTime = Time.time;
				
				string text = InfoQueue.I.infos.Dequeue();
				GameObject obj = Instantiate(textpopPrefab, new Vector3(0,0,0), Quaternion.identity) as GameObject;
				PopTextInfoItem popTextInfo = obj.GetComponent<PopTextInfoItem>();
				popTextInfo.label.text = "[ffb600]" + text + "[-]";
				popInfoList.AddItem(popTextInfo);
			}
		}
		else
		{
			foreach (string text in texts)
			{
				GameObject obj = Instantiate(textpopPrefab, new Vector3(0,0,0), Quaternion.identity) as GameObject;
				PopTextInfoItem popTextInfo = obj.GetComponent<PopTextInfoItem>();
				popTextInfo.label.text = "[ffb600]" + text + "[-]";
				popInfoList.AddItem(popTextInfo);
			}
			texts.Clear();
		}
	}

    private GameObject obj;
    private float delay = 0.25f;

    void FixedUpdate()
    {
        if (SuspensionInfoQueue.I.infos.Count == 0) return;

        bool isDown = SuspensionInfoQueue.I.isPress;

        if (isDown)
        {
            // Once the press has lasted delay seconds the popup is created. The timestamp is
            // refreshed so the check repeats each delay period, but obj == null keeps it to one
            // popup.
            if (Time.time - SuspensionInfoQueue.I.lastIsDownTime > delay)
            {
                SuspensionInfoQueue.I.lastIsDownTime = Time.time;

                if (obj == null)
                {
                    obj = Instantiate(SuspensionPrefab, new Vector3(0, 0, 0), Quaternion.identity) as GameObject;
                    obj.transform.parent = gameObject.transform;	//设置父物体
                    obj.transform.localScale = Vector3.one;

                    Uibase info = SuspensionInfoQueue.I.uibase;

                    var itemInfo = obj.GetComponent<SuspensionInfoItem>();
                    if (itemInfo != null)
                    {
                        itemInfo.gameObject.SetActive(true);
                        itemInfo.title.text = UITools.ChangeLblTextRGB(info.quality, info.name);
                        itemInfo.des.text = info.description;
                    }
                }
            }
        }else{
            // Releasing removes the popup and leaves queued entries in place.
            if (obj != null) Destroy(obj);
        }
    }

    public void OnDestroy()
    {
        // Clears the static reference only if it still points to this manager.
        if (instance == this) instance = null;
    }
}
