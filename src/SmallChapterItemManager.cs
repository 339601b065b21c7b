/*
 * One small-chapter tile. Start parses the tile's id from its GameObject name, loads that id's
 * config entry and shows the minimap sprite of the configured map. RefreshView runs on the next
 * Update after isRefresh is set. It looks up the player's progress for the id and, when progress
 * exists, hides the lock and shows the minimap of the progress map. The list manager toggles
 * SelectMark.
 */
using UnityEngine;

public class SmallChapterItemManager : BaseWin
{
    private DataSmallChapter _data;

    private Pvedate vXmlData;

    public bool isRefresh = false;

    public GameObject LockSprite;

	private int vId;

    public bool isOpen = false;

    public UISprite CheckMark;

    public GameObject SelectMark;

    public UISprite ShowSprite;
    // Use this for initialization
    void Start()
    {
        LockSprite.SetActive(true);
		// The name must be numeric or int.Parse throws; the list manager names each tile after its
		// id.
		vId = int.Parse(this.gameObject.name);
		vXmlData = XmlsManager.Inst.pvedate.getDataById(vId);
        if (vXmlData != null)
        {
            updateSpriteImage(m_selfTransform, "ShowSprite", vXmlData.map, false, null);
        }
        if (vXmlData == null)
        {
            Debug.Log("更新xml配置，id = " + vId + "不存在");
        }

        _data = GameProData.Inst().pvePlotManager.GetDataById(vId);
        if (vXmlData != null)
        {
            // The lock stays visible here; only RefreshView hides it, and only once progress data
            // exists.
            LockSprite.SetActive(true);
            isOpen = true;
            XmlMap vMapData = XmlsManager.Inst.xmlMap.getDataByName(vXmlData.map);
            ShowSprite.spriteName = vMapData.minimapName;
            ShowSprite.atlas = UITools.UpdateAtlas(ShowSprite.spriteName);
        }
    }

    // Update is called once per frame
    void Update()
    {
        if (isRefresh)
        {
            RefreshView();
        }
    }

    private void RefreshView()
    {
        // The flag is cleared first, so one request causes exactly one refresh.
        isRefresh = false;
        _data = GameProData.Inst().pvePlotManager.GetDataById(vId);
        if (_data != null)
        {
            LockSprite.SetActive(false);
            isOpen = true;
            XmlMap vMapData = XmlsManager.Inst.xmlMap.getDataByName(_data.mapStr);
            ShowSprite.spriteName = vMapData.minimapName;
            ShowSprite.atlas = UITools.UpdateAtlas(ShowSprite.spriteName);
        }

    }


    public void ResetCheckMarkColor()
    {
        SelectMark.SetActive(false);
    }

    public void SetSelectCheckMarkColor()
    {
        SelectMark.SetActive(true);
    }
}
