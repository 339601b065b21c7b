/*
 * Drives the main-menu carousel of game modes. A CenterOnRay follows this object each frame and
 * reports the hit object to RayEvent. A newly hit mode item is scaled up and raised to the front,
 * the previous one is scaled down and restored, and a frame effect is moved onto the new item and
 * tinted to match its board colour. Only the focused item has its culling overlay turned off,
 * which is what the two click handlers check before acting. Click handlers tell modes apart by
 * GameObject name against the _modeName table.
 */
using UnityEngine;

public class GameModeManager : MonoBehaviour
{
    /// <summary>
    /// Set in Awake; the last instance to wake wins.
    /// </summary>
    public static GameModeManager Instance;

    #region 属性
    public UIScrollView ScrollView;

    public UIWrapContent WrapContent;

	public UITable table;

    public int modeCount;

    public Texture[] textureList;

    public GameObject ModePrefab;

    public GameObject SelPrefab;

    public GameObject EffectPrefab;

    public AudioClip DragClip;

    public AudioClip ClickClip;

    UICenterOnChild center;

    /// <summary>
    /// Mode item currently in focus, or null before the first hit.
    /// </summary>
    GameObject obj;

    Camera cameraObj;
	
	public CenterOnRay centerRay;

	public GameObject KuangEffect;

	public GameObject guideIconEffect;

	public ParticleSystem[] particles;

    public UISprite TitleSP;
    #endregion

    #region 属性
    /// <summary>
    /// Scale of unfocused (0.8) and focused (1) items for the 0.1 s tweens.
    /// </summary>
    float minSize = 0.8f;
    float maxSize = 1;


    string[] _titleName = { "comm_1_main_word_dzdt", "comm_1_main_word_pws", "comm_1_main_word_hztz" };
    string[] _bgName = { "pic_main_dzdt", "pic_main_pws", "pic_main_hztz" };
    /// <summary>
    /// Board sprites matched to the colours array by index: green, blue, red.
    /// </summary>
    string[] _bgIconName = { "comm_1_main_board_green", "comm_1_main_board_blue", "comm_1_main_board_red" };

    Color[] colors = { new Color(44.0f / 255, 218.0f / 255, 0), new Color(0.0f, 149.0f / 255, 1.0f), new Color(240.0f / 255, 0, 0) };

    /// <summary>
    /// Rows are modes. Column 0 is the name prefix of the carousel item; columns 1 and 2 are the
    /// names of its two sub-mode buttons.
    /// </summary>
    string[,] _modeName = { { "1FightButton", "comm_1_word_mode_freemove", "comm_1_word_mode_zj" },
                          { "2FightRankButton", "comm_1_main_word_drms", "comm_1_main_word_zdms" }, { "3PveButton", "comm_1_word_mode_single", "comm_1_word_mode_boss" } };

   
    #endregion


    /// <summary>
    /// Turns carousel dragging and snap-to-centre on or off together; either reference may be
    /// missing.
    /// </summary>
    public void CtrlScrollView(bool canDrag) 
    {
        if (ScrollView != null)
        {
            ScrollView.enabled = canDrag;
        }
        if (center != null)
        {
            center.enabled = canDrag;
        }
    }

    void Awake() 
    {
        Instance = this;

    }

    void Update()
    {
        centerRay.centerPoint = transform.position;

    }

    /// <summary>
    /// Acts only when a different FightButton object is hit; hitting the current one again does
    /// nothing. Hitting anything else hides the frame and guide effects.
    /// </summary>
    void RayEvent(GameObject hitInfo)
    {
        if (obj != hitInfo.collider.gameObject && hitInfo.name.Contains("FightButton"))
        {

            if (obj != null)
            {
                Vector3 temp = obj.transform.localScale;
                if (temp.x > minSize)
                {
                    // A new TweenScale is added for each change and destroyed shortly after it
                    // finishes, so repeated focus changes do not stack tweens.
                    TweenScale ts = obj.gameObject.AddComponent<TweenScale>();
                    ts.from = Vector3.one * maxSize;
                    ts.to = Vector3.one * minSize;
                    ts.duration = 0.1f;
                    EventDelegate.Add(ts.onFinished, delegate()
                    {
                        Destroy(ts, 0.1F);
                    });
                }
                // Turning the culling overlay back on makes the item that lost focus ignore
                // clicks.
                obj.GetComponent<ModeItem>().Resume();
            }

            AudioSource.PlayClipAtPoint(DragClip, Vector3.zero, SystemSetStaticData.PlayerSetSound);
          

            obj = hitInfo.collider.gameObject;

            TweenScale tsObj = obj.AddComponent<TweenScale>();
            tsObj.from = Vector3.one * minSize;
            tsObj.to = Vector3.one * maxSize;
            tsObj.duration = 0.1f;
            EventDelegate.Add(tsObj.onFinished, delegate()
            {
                Destroy(tsObj, 0.1F);
            });

            obj.GetComponent<ModeItem>().stickToTop();

            KuangEffect.transform.parent = obj.transform;
            KuangEffect.transform.localPosition = new Vector3(3f, 1.3f, 0f);
            KuangEffect.transform.localScale = Vector3.one;

            // The frame is turned off while its particles are recoloured and is reactivated after
            // the loop.
            KuangEffect.SetActive(false);

			int i,j;
			for (i = 0; i < 3; i++) {

                // The item's board sprite selects the tint: for example "comm_1_main_board_blue"
                // gives index 1 and a blue colour. A sprite that matches none of the three leaves
                // the colour unchanged.
                if (obj.GetComponent<ModeItem>().BgIcon.spriteName == _bgIconName[i])
				{
					for (j = 0; j < particles.Length; j++)
					{
						particles[j].startColor = colors[i];
					}
					break;
				}
			}

            KuangEffect.SetActive(true);

            ShowEffectByLevel();

            TitleSP.spriteName = obj.GetComponent<ModeItem>().TitleName;
            TitleSP.MakePixelPerfect();

            WrapContent.GetComponent<UICenterOnChild>().CenterOn(obj.transform);
            
        }
        else if (!hitInfo.name.Contains("FightButton"))
        {

            if (KuangEffect.activeSelf)
            {
                KuangEffect.SetActive(false);
                guideIconEffect.SetActive(false);
            }

        }
    }

	/// <summary>
	/// Shows the guide effect only on the item titled with the first title name, only while no
	/// guide is running, and only when the level check in GameProData allows it. It recolours the
	/// shared particles array green.
	/// </summary>
	public void ShowEffectByLevel() {
        if (obj != null && obj.GetComponent<ModeItem>().TitleName == _titleName[0] 
            && !GuideManager.Inst.IsGuideRuning() && GameProData.Inst().IsShowShowEffectByLevel())
        {
			guideIconEffect.transform.parent = obj.transform;
			guideIconEffect.transform.localPosition = new Vector3(3f, 1.3f, 0f);
			guideIconEffect.transform.localScale = Vector3.one;

			guideIconEffect.SetActive(false);
			for (int j = 0; j < particles.Length; j++)
			{
				particles[j].startColor = colors[0];
			}
			guideIconEffect.SetActive(true);
		}
	}


    /// <summary>
    /// Linear search by texture name; returns null when no texture in the list matches.
    /// </summary>
    public Texture GetTexture(string name) {
        for (int i = 0; i < textureList.Length; i++)
        {
            if (textureList[i].name == name)
            {
                return textureList[i];
            }
        }
        return null;
    }

    /// <summary>
    /// The "_FightButton" suffix tells carousel items apart from sub-mode buttons. Row 2 only shows
    /// a coming-soon tip, row 1 opens the qualifying window, and row 0 opens room creation when
    /// fast join is set and otherwise sends a channel refresh request.
    /// </summary>
    private void ButtonClick_Culling(GameObject button) 
    {
        ModeItem item = button.GetComponent<ModeItem>();
        if (item.CullingIcon.enabled) return;
        AudioSource.PlayClipAtPoint(ClickClip, Vector3.zero, SystemSetStaticData.PlayerSetSound);
        if (button.name == _modeName[2,0]+"_FightButton")
        {
            TipExpand.AddTipMsg(this, TipType.DEFAULT, new object[] { LanguageManager.GetText(LanguageKey.MAIN_TIP_COMING_SOON) }, null, null);
        }
        else if (button.name == _modeName[1, 0] + "_FightButton") 
        {
            CSUI.Core.UIManager.GetInstance().ShowWindow(HudType.WinQulifyingRoot, null);
        }
        else if (button.name == _modeName[0, 0] + "_FightButton") 
        {
            if (GameProData.Inst().isFastJoinSetting)
            {
                HudManager.Instance.OpenHud(HudType.winCreateRoom_v1, HudLoadType.Loader, true, false);
            }
            else
            {
                new NetSendRefreshChannel();
            }
        }
    }

    #region 按钮事件
    /// <summary>
    /// For a sub-mode button, the button's CullingIcon blocks clicks. No branch matches the name
    /// _modeName[2,2], so that button only plays the click sound.
    /// </summary>
    private void ButtonClick(GameObject button)
    {
        
        ModeButton modalbutton = button.GetComponent<ModeButton>();
        if (modalbutton.CullingIcon.enabled) return;
        AudioSource.PlayClipAtPoint(ClickClip, Vector3.zero, SystemSetStaticData.PlayerSetSound);

        if (button.name.Equals(_modeName[0, 1]))
        {

            HudManager.Instance.OpenHud(HudType.winChannelChange, HudLoadType.Loader, true, false);
            
        }
        else if (button.name.Equals(_modeName[0, 2]))
        {

            TipExpand.AddTipMsg(this, TipType.DEFAULT, new object[] { LanguageManager.GetText(LanguageKey.MAIN_TIP_COMING_SOON) }, null, null);
        }
        else if (button.name.Equals(_modeName[1, 1]))
        {
            // The lobby type is set before joining so the join uses the default lobby.
            GameStaticData.typedLobby = TypedLobby.Default;
            PhotonNetwork.JoinLobby();
            HudManager.Instance.OpenHud(HudType.WinQualifyingPerson, HudLoadType.Loader, true, false);
        }
        else if (button.name.Equals(_modeName[1, 2]))
        {
            TipExpand.AddTipMsg(this, TipType.DEFAULT, new object[] { LanguageManager.GetText(LanguageKey.MAIN_TIP_COMING_SOON) }, null, null);
        }

        else if (button.name.Equals(_modeName[2, 1]))
        {
            HudManager.Instance.OpenHud(HudType.winPVEPlotTask, HudLoadType.Loader, true, false);
        }
    }
    #endregion
	
}
