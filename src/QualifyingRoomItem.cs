/*
 * One member row in the qualifying room list. UpdateUI stores the member data and redraws the
 * name, 1-based position and honor rank. A click calls Invoke_Select, which passes the member's
 * player id to QualifyingModeListPanel.SelectMemberItem. UpdateSelectStateDisplay draws the
 * selected look and Init calls it once, so setting IsSelect alone does not redraw the row.
 */
using UnityEngine;

public class QualifyingRoomItem : MonoBehaviour {

    public UILabel PlayerNameLbl;
    public UISprite householder;
    public UILabel indexLab;
    public UILabel honorLab;
    public UISprite HornorSprite;
    public UILabel teamNameLab;
    public UILabel titleLab;
    public UILabel ReadyLab;
    bool _isReadygo;
    public bool isReadygo 
    {
        get{
            return _isReadygo;
        }
    }
    public UISprite Background;
    MsgAddMatchQualifyingData _data;
    public MsgAddMatchQualifyingData Data
    {
        get{
            return _data;
        }
    }
    bool _bReady;
    QualifyingModeListPanel _manager;
 
    public void Init(QualifyingModeListPanel manager)
    {
        _manager = manager;
        // The row is drawn in its current selection state. _manager must be set here before
        // Invoke_Select can forward clicks.
        UpdateSelectStateDisplay();
    }
    public void UpdateUI(MsgAddMatchQualifyingData data)
    {
        _data = data;
        RefreshUI();
    }

    public void RefreshUI()
    {
        if (_data == null)
        {
            return;
        }
        PlayerNameLbl.text = _data.QualifyMemberData.PlayerName;
        // OrderId is zero-based, so OrderId 0 shows as 1.
        indexLab.text = (_data.QualifyMemberData.OrderId + 1).ToString();
        // Levels of 0 or below fall back to honor level 1.
        Levelup levelUp = XmlsManager.Inst.levelup.GetHonorLvDataByLevel( _data.QualifyMemberData.playerLV > 0 ? _data.QualifyMemberData.playerLV : 1 );
        honorLab.text = levelUp.name;
        HornorSprite.spriteName = levelUp.icon;
        UIAtlas atlasData = UITools.UpdateAtlas( levelUp.icon );
        HornorSprite.atlas = atlasData;   
        HornorSprite.MakePixelPerfect();

        if (_bReady)
        {
            ReadyLab.gameObject.SetActive(true);
        }
        else
        {
            ReadyLab.gameObject.SetActive(false);
        }    
    }

    bool _isSelect;
    public bool IsSelect
    {
        get{
            return _isSelect;
        }
        set{
            _isSelect = value;
        }
    }
   
    public void Invoke_Select()
    {
        // Requires UpdateUI to have been called first, since _data is read without a null check.
        _manager.SelectMemberItem(_data.QualifyMemberData.PlayerId);
    }

    public void UpdateSelectStateDisplay()
    {
        // Selected rows use an opaque highlight sprite with black text. Other rows use the room
        // row sprite at alpha 175/255 (about 0.69) with white text.
        if (_isSelect)
        {
            Background.spriteName = "comm_1_board_row_list_004";
            Background.color = new Color(1, 1, 1, 1);

            PlayerNameLbl.color = new Color(0, 0, 0, 1);
            indexLab.color = new Color(0, 0, 0, 1);
            teamNameLab.color = new Color(0, 0, 0, 1);
            titleLab.color = new Color(0, 0, 0, 1);
        }
        else
        {
            Background.spriteName = "comm_1_board_room_row_list_002";
            Background.color = new Color(1, 1, 1, 175f/255);

            PlayerNameLbl.color = new Color(1, 1, 1, 1);
            indexLab.color = new Color(1, 1, 1, 1);
            teamNameLab.color = new Color(1, 1, 1, 1);
            titleLab.color = new Color(1, 1, 1, 1);
        }
    }
}
