/*
 * Runs a warning popup: Start finds the label and OK button, shows warningTxt, and looks up
 * equipment data for m_ItemID, so both public values must be set before Start runs. The OK button
 * either destroys the popup or shrinks it to zero scale, depending on isDestroy.
 */
using UnityEngine;
using System.Collections.Generic;

public class SynthesisManager : BaseWin {

    private static Dictionary<string, int> zk;

    private Transform m_tranform;
    GameObject WarningLab;

    public GameObject m_EquipmentItem;

    public bool isDestroy = true;

    public string warningTxt = string.Empty;
	// Use this for initialization
	void Start () {
        m_tranform = this.transform;
        WarningLab = getGameObjForEvent(m_tranform, "WarningLabel");
        GameObject OKButton = getGameObjForEvent(m_tranform, "OKButton");
        UIEventListener.Get(OKButton).onClick = OnClickButton;

        SetWarningTxt(warningTxt);
        m_data = XmlsManager.Inst._weaponsData.getDataByXmlIdToDataEquipItem(m_ItemID);
        if (m_data != null)
        {
            initshow(m_data);
        }
	}
	
	// Update is called once per frame
	void Update () {
	
	}

    /// <summary>
    /// Stays -1 until assigned; Start passes it to the weapons data lookup and only goes on to
    /// initshow when a result comes back.
    /// </summary>
    public int m_ItemID = -1;
    public int ItemID
    {
        get
        {
            return m_ItemID;
        }
        set {
            m_ItemID = value;
        }
    }

    DataItemForEquip m_data;
    void initshow(DataItemForEquip vData) { 
        
        
    }

    void OnClickButton(GameObject vBtn) {
        switch (vBtn.name)
        {
            case "OKButton": {
                    if(isDestroy){
                        Destroy(gameObject);
                    }else{
                        // Zero scale hides the popup while keeping the object and its state in the
                        // scene.
                        this.transform.localScale = new Vector3(0,0,0);
                    }
                }
                break;
        }
    }

    void SetWarningTxt(string vTxt)
    {
        WarningLab.GetComponent<UILabel>().text = vTxt;
    }

}
