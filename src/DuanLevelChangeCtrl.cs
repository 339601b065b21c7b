/*
 * Shows how a player's dan level changed between two levels. It looks both levels up in the dan
 * table, may play a texture animation through DuanTextureLoader, and then reveals Root with a
 * sentence naming the old dan, the direction and the new dan. Init must run first, because
 * OpenPanel and Invoke_Close call the manager it stores. When the loader is used, the content
 * appears only after the loader calls LoadSpriteCallback.
 */
using UnityEngine;

public class DuanLevelChangeCtrl : MonoBehaviour {
	public GameObject Root;
	public Animator DuanContentAnim;

    public Animator DuanTextureAnim;
    public DuanTextureLoader DuanTextureLoader;
	public UILabel ContentsLbl;

	private int _preLevel;
	private int _curLevel;
	private Dan _preDuanData;
	private Dan _curDuanData;
	private TipsDuanLevelChange _manager;

	private bool PlayBigAnim;

	public AudioClip audioClip;

	public void Init(TipsDuanLevelChange manager)
	{
		_manager = manager;
		Reset();
	}

	private void Reset(){
		Root.gameObject.SetActive(false);
	}

	public void OpenPanel(int preLevel, int curLevel)
	{
        this.Reset();

		_preLevel = preLevel;
		_curLevel = curLevel;

		_preDuanData = XmlsManager.Inst.dan.GetDataById(_preLevel);
		_curDuanData = XmlsManager.Inst.dan.GetDataById(_curLevel);

		// If either level is missing from the table, the whole tip is hidden and
		// SetPlayerPrefsCurDuanKey below is skipped.
		if(_preDuanData == null || _curDuanData == null)
		{
			_manager.Hide();
            return;
		}
		// The per-player key is the player id, an underscore, LowToDuanKey and the new level; a
		// nonzero value there sends every later promotion to this level down the plain path. Only
		// the big-animation branch sets it, so a promotion that keeps the same danbig leaves it
		// unset.
		if (_preLevel < _curLevel && PlayerPrefs.GetInt(GameProData.Inst().player.me.playerID.ToString() + "_" + Common.LowToDuanKey + _curLevel, 0) == 0){
            if (IsCanPlayBigAnim() && _preDuanData.danbig != _curDuanData.danbig)
            {
                PlayBigAnim = true;
                DuanTextureLoader.gameObject.SetActive(true);
                // Root stays hidden, as Reset left it, until the loader calls LoadSpriteCallback.
                DuanTextureLoader.Open(_curDuanData, new Callback(LoadSpriteCallback), "levelup");
                PlayerPrefs.SetInt(GameProData.Inst().player.me.playerID.ToString() + "_" + Common.LowToDuanKey + _curLevel, 1);
            }
            else
            {
                PlayBigAnim = false;
                DuanTextureLoader.gameObject.SetActive(false);
                LoadSpriteCallback();
            }
		}
		else{
            PlayBigAnim = false;
            DuanTextureLoader.gameObject.SetActive(false);
            LoadSpriteCallback();
		}

		ProxyQualifying.Instance.SetPlayerPrefsCurDuanKey();
	}

    bool IsCanPlayBigAnim()
    {
        return true;
    }


	private void LoadSpriteCallback()
	{
		Root.gameObject.SetActive(true);
		UpdateUI();
	}

	private void UpdateUI()
	{
		string upDown = string.Empty;
		if(_preLevel < _curLevel){
			upDown = LanguageManager.GetText("WINQUALIFYING_DUANLEVELCHANGE_1");
				
		}
		else{
			upDown = LanguageManager.GetText("WINQUALIFYING_DUANLEVELCHANGE_2");

		}
        // The content animation follows PlayBigAnim, while the up or down wording chosen above
        // follows the level comparison.
        if (PlayBigAnim)
        {
            PlayLevelUp();
            NGUITools.PlaySound(audioClip, 1, 1);
        }
        else
        {
            PlayLevelDown();
        }

		// The format text gets three arguments, in this order: the old dan name, the direction
		// text and the new dan name.
		ContentsLbl.text = string.Format(LanguageManager.GetText("WINQUALIFYING_DUANLEVELCHANGE_3"), _preDuanData.danname, upDown, _curDuanData.danname);
	}

	public void PlayLevelUp()
	{
		DuanContentAnim.Play("DuanContentLevelUp");
	}

	public void PlayLevelDown()
	{
		DuanContentAnim.Play("DuanContentLevelDown");
	}

	public void Invoke_Close()
	{
		_manager.Close(false);
	}

}
