/*
 * Holds two matchmaking widgets. MarchingInfoPanel drives the match button of the wait window.
 * Invoke_Marching creates either a cancel request or, through
 * WinQualifyingWaitManager.StartMarching, a match request, then locks the button for 3 seconds.
 * The manager sets IsMaching from the success broadcasts and calls UpdateUI. QualifyMatchingItem
 * shows one matched member's name and honor rank.
 */
using UnityEngine;

public class MarchingInfoPanel : MonoBehaviour {

    bool _isMaching;
    public bool IsMaching
    {
        get{
            return _isMaching;
        }
        set{
            _isMaching = value;
        }
    }
    float _marchingTiming;
    WinQualifyingWaitManager _manager;

    public void Init(WinQualifyingWaitManager manager)
    {
        _manager = manager;
        // Init immediately creates a match or cancel request, depending on the current IsMaching,
        // before drawing the UI.
        Invoke_Marching();
        UpdateUI();
        
    }
    
    void Update()
    {
        if (_isMaching)
        {
            _marchingTiming += Time.deltaTime;
            // Elapsed time accumulates only while matching and is shown in whole seconds; for
            // example, 65.7 s passes 65.
            TimingLbl.text = Common.GetTimerString((int)_marchingTiming, true);
        }
    }

    public void Invoke_Marching()
    {
        // While the lock is set, further clicks are ignored; CanMatching clears it 3 seconds after
        // a request.
        if (_banMarching)
        {
            return;
        }
        if (_isMaching)
        {
            new NetSendQualifyingCancleMatch();
            _banMarching = true;
            Invoke("CanMatching", 3f);
        }
        else
        {
            _manager.StartMarching();
            _banMarching = true;
            Invoke("CanMatching", 3f);
        }
    }

    void CanMatching()
    {
        _banMarching = false;
    }


    public GameObject MarchingTimeRoot;
    public UILabel TimingLbl;
    public UILabel MatchLbl;
    bool _banMarching = false;
    public void UpdateUI()
    {
        if (_isMaching)
        {
            MarchingTimeRoot.gameObject.SetActive(true);
            MatchLbl.text = LanguageManager.GetText("WINMATCH_MATCHING_CANCEL");
        }
        else
        {
            // Not matching resets the timer to zero and restores the start caption. It then opens
            // the qualifying room HUD and closes the wait window through its manager.
            TimingLbl.text = "00:00:00";
            MarchingTimeRoot.gameObject.SetActive(false);
            _marchingTiming = 0;
            MatchLbl.text = LanguageManager.GetText("WINMATCH_MATCHING_START");
            HudManager.Instance.OpenHud( HudType.WinQualifyingRoom, HudLoadType.Loader, true);
            _manager.onClose();
        }
    }
}

public class QualifyMatchingItem : MonoBehaviour {

    public UILabel PlayerNameLbl;
    public UILabel TeamNameLbl;
    public UISprite RankSprite;
    public UILabel RankLbl;
    QualifyMachingItemsPanel _manager;
    MsgAddMatchQualifyingData _data;
    public MsgAddMatchQualifyingData Data
    {
        get{
            return _data;
        }
    }

    public void Init(QualifyMachingItemsPanel manager)
    {
        _manager = manager;
    }

    public void UpdateUI(MsgAddMatchQualifyingData data)
    {
        _data = data;
        RefreshUI();
    }

    public void RefreshUI()
    {
        // Without data from UpdateUI, the labels are left untouched.
        if (_data == null)
        {
            return;
        }
        PlayerNameLbl.text = _data.QualifyMemberData.PlayerName;
        // Levels of 0 or below are looked up as level 1 in the honor table.
        int honorLevel = _data.QualifyMemberData.playerLV > 0 ? _data.QualifyMemberData.playerLV : 1;
        Levelup rankData = XmlsManager.Inst.levelup.GetHonorLvDataByLevel( honorLevel );
        RankLbl.text = rankData.name;
        RankSprite.spriteName = rankData.icon;
        RankSprite.atlas = UITools.UpdateAtlas( rankData.icon );
        RankSprite.MakePixelPerfect();
    }
}
