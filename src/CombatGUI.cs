/*
 * On-screen debug harness for combat. Awake registers the singleton and starts XML parsing, and
 * nothing is drawn until Callback reports progress of at least 1. A toggle then switches between a
 * Photon panel (connect, join or leave a room, send a test custom operation) and a local panel.
 * The local panel initialises equipment and systems, reborns a FightController from the prefab,
 * and shows tabbed windows that broadcast movement, logic, animator and viewer events to that
 * controller. The controller's move manager is paused on every tab except MoveManager.
 */
using UnityEngine;
using Combat;
using Combat.SkinMgr.Model;
using System.Collections.Generic;
using Combat.Controller;
using Combat.Enum;
using Combat.Data;

public class CombatGUI : Photon.MonoBehaviour
{
	/// <summary>
	/// Set in Awake, so the most recently awakened instance is the one returned by Inst.
	/// </summary>
	private static CombatGUI mInst;

    /// <summary>
    /// 游戏皮肤数据
    /// </summary>
    private SkinData skin;
    /// <summary>
    /// 需创建的
    /// </summary>
    public FightController prefab;
  
    bool start;
    bool toggleSkin;
	CombatManager mgr;
	FightController ctrl;
    /// <summary>
    /// Tab labels; their index is the select value that OnGUI dispatches on, 0 through 6.
    /// </summary>
    string[] content = new string[] { "None", "SkinManager", "MoveManager", "ViewerManager", "AnimatorManager", "LogicManager","Behaviour" };
    int select = 0;

    /// <summary>
    /// Default skin and weapon IDs, which can be edited through the text fields.
    /// </summary>
    int skinID = 5010101;
    int wponID = 1030510;
    string roomID ="-1";
    bool modeType;
    bool isTeamA;
    /// <summary>
    /// Mode names; the selected one is passed to JoinRoom by modeIndex.
    /// </summary>
    string[] modes = new string[] { "Inf", "Ath", "Trb"};
    int modeIndex = 0;
    bool click;

    ViewerType mode = ViewerType.First;

    public static CombatGUI Inst
	{
		get
		{
			return CombatGUI.mInst;
		}
	}

	void Awake ()
	{
		CombatGUI.mInst = this;
		InitXML ();

        // Its curID is the skin passed to Reborn.
        skin = new SkinData(5010101, 5010101, 5010101, 5010101);
	} 

    void OnDestroy()
    {

    }

    void OnGUI()
    {
        // Gated until Callback has set start, so the XML data is loaded before any button can run.
        if (!this.start) return;

        // While the toggle is on, only the network panel is drawn and the local controls are
        // skipped.
        modeType  = GUILayout.Toggle(modeType,"Open Fighy Step Test");
        if (modeType)
        {
            PhotonNetworkWindow();
            return;
        }
        // mgr is not assigned anywhere here, so this button stays visible. Each press runs the
        // full set-up again and adds another TimerSystem and TouchMobileManager to this
        // GameObject.
        if (mgr == null)
        {
            if (GUILayout.Button(" Init Frame "))
            {
                PlayerWponPackge.VirtualInit();
                ShaderManager.Inst.InitParseShader();

                InitEquip();

                gameObject.AddComponent<TimerSystem>();
                gameObject.AddComponent<TouchMobileManager>();
                Crosshair cross = Crosshair.Load(gameObject, CrossType.Cross);               
            }                       
        }

        if (GUILayout.Button("FightController Reborn"))
        {
            // The controller is instantiated from the prefab only once, and later presses reborn
            // the same instance.
            if (ctrl == null)
            {
                ctrl = Instantiate(prefab.gameObject).GetComponent<FightController>();
            }

            // Reborn parameters are built for player 1 with the skin ID from the text field.
            object[] param = VirtualData.Inst.RPC_Reborn(1, GetSkinID(), ctrl);

            ctrl.current.Reborn(skin.curID, param);
        }
        GUILayout.Space(5f);

        if (ctrl != null && ctrl.IsInit)
        {
            ctrl.moveMgr.pause = true;
            // Drawing with GUI.enabled false renders the Observer button greyed out, so its click
            // never fires.
            GUI.enabled = false;
            if (GUILayout.Button("Open Observer"))
            {
                EventNotify.Broadcastmsg<ViewerType, FightController, float>((ushort)CombatEventEnum.GAME_CAME, ViewerType.Third, null, -1f);
            }
            GUI.enabled = true;
            GUILayout.Space(5f);

            isTeamA = GUILayout.Toggle(isTeamA, "TeamA / TeamB");

            string curskinID = GUILayout.TextField(skinID.ToString());
            if (curskinID != skinID.ToString())
            {
                // Parsed on any change; emptying the field or typing non-digits makes int.Parse
                // throw FormatException inside OnGUI.
                skinID = int.Parse( curskinID.Trim());
                
            }

            string curwponID = GUILayout.TextField(wponID.ToString());
            if (curwponID != wponID.ToString())
            {
                wponID = int.Parse(curwponID.Trim());

            }
            GUILayout.Space(5f); 
            
            GUILayout.BeginHorizontal();

            select = GUILayout.SelectionGrid(select, content, 3);

            GUILayout.EndHorizontal();
           
            GUILayout.Space(10f);
            
            // Only tab 2 (MoveManager) unpauses movement; each other tab pauses it before drawing
            // its window.
            if (select == 0)
            {
                ctrl.moveMgr.pause = true;
                NoneWindow();              
            }
            else if (select == 1)
            {
                SkinMgrWindow();
                ctrl.moveMgr.pause = true;
            }
            else if (select == 2)
            {
                ctrl.moveMgr.pause = false;
            MoveMgrWindow();
            }
            else if (select == 3)
            {
                ctrl.moveMgr.pause = true;
                ViewerMgrWindow();
            }
            else if (select == 4)
            {
                ctrl.moveMgr.pause = true;
                AnimatorMgrWindow();
            }
            else if (select == 5)
            {
                ctrl.moveMgr.pause = true;
                LogicManagerWindow();
            }
            else if (select == 6)
            {
                ctrl.moveMgr.pause = true;
                BehaviourManagerWindow();
            }
        } 
    }

    void OnJoinedRoom()
    {
        Debug.Log("OnJoinedRoom-> ");
        PhotonNetwork.LoadLevel("CombatScene");
    }
    void OnLeftRoom()
    {
        Debug.Log("OnLeftRoom-> ");
    }

    void OnConnectedToPhoton()
    {
        Debug.Log("OnConnectedToPhoton-> ");
    }
    

    public void InitXML()
    {
		__MonoEvent.Init ();
		XmlsManager.Inst.ParseXml (Callback);
    }

    /// <summary>
    /// v is the XML parse progress; the GUI starts once it reaches 1 or more.
    /// </summary>
    void Callback(float v)
    {
        if (v >= 1)
        {
            start = true;
        }
    }

    void PhotonNetworkWindow()
    {

        if (GUILayout.Button(" Connect MasterServer"))
        {
            PhotonEventCall.InitEvent();
            VirtualData.Inst.ConnectMasterServer();
        }

        // Room controls appear only after Photon reports a Connected state.
        if (PhotonNetwork.connectionState == ConnectionState.Connected)
        {
            GUILayout.BeginHorizontal();
            GUILayout.Label("Room ID: ");
            roomID = GUILayout.TextField(roomID);
            GUILayout.EndHorizontal();

            GUILayout.BeginHorizontal();
            GUILayout.Label("Game Mode: ");
            modeIndex = GUILayout.SelectionGrid(modeIndex, modes, 6);
            GUILayout.EndHorizontal();

            if (GUILayout.Button(" Test OpcustomEvent"))
            {

                // Writes two zero vectors, three bytes and an int into a write-mode stream, stores
                // its array under parameter key 1, and sends it reliably as custom operation 250.
                Dictionary<byte, object> content = new Dictionary<byte, object>();

                PhotonStream stream = new PhotonStream(true, null);
                stream.SendNext(Vector3.zero);
                stream.SendNext(Vector3.zero);
                stream.SendNext((byte)1);
                stream.SendNext((byte)1);
                stream.SendNext((byte)1);
                stream.SendNext(3);

                content.Add(1,stream.ToArray());

                PhotonNetwork.networkingPeer.OpCustom(250,content,true);
            }

            if (GUILayout.Button(" Join Room"))
            {
                InitEquip();
                // roomID must be integer text (the default is "-1"), or int.Parse throws.
                // Equipment is initialised before joining.
                VirtualData.Inst.JoinRoom( int.Parse(roomID.Trim()),modes[modeIndex]);

            }
            if (GUILayout.Button(" Left Room"))
            {
                PhotonNetwork.LeaveRoom();
            }
        }
    }


    void NoneWindow()
    {

        if (GUILayout.Button("FightController InitSkin"))
        {
            ctrl.skin.curID = GetSkinID();
            ctrl.player.team = GetTeam();
            ctrl.current.SelectWpon(GetEquipcontainer(), EquipformType.Form1); 
        }

        // RepeatButton returns true on every GUI pass while held, so the weapon is re-selected and
        // the camera state reset continuously.
        if (GUILayout.RepeatButton("FightController changeWpon"))
        {
                ctrl.current.SelectWpon(GetEquipcontainer2(), EquipformType.Form1); 
                ctrl.viewer.SetObCameraState(ViewerType.None);
        }

        if (GUILayout.Button("FightController JudgeCtrlMode"))
        {
            // Flips the judge player's control mode between First and Third.
            if (JudgePlayer.Inst.ctrlMode == CtrlMode.First)
            {
                JudgePlayer.Inst.ChangeCtrlMode(CtrlMode.Third);
            }
            else
            {
                JudgePlayer.Inst.ChangeCtrlMode(CtrlMode.First);
            }
        }
    }

    void BehaviourManagerWindow()
    {
        if (GUILayout.Button("FightController NextWpon"))
        {
            // cache is PlayerWponManager.Inst.first. Each button asks it to step the weapon or
            // throwable and logs the container for the returned ID.
            Debug.Log(ExtendLog.ToLog(PlayerWponPackge.GetWponPackgeByIndex( 0)));

            Debug.Log(VirtualData.Inst.con.GetDataByID(cache.TryToNextWeapon())); 
        }
        if (GUILayout.Button("FightController PreWpon"))
        {
            Debug.Log(VirtualData.Inst.con.GetDataByID(cache.TryToPreWeapon())); 
        }
        if (GUILayout.Button("FightController NextThrow"))
        {
            Debug.Log(VirtualData.Inst.con.GetDataByID(cache.TryToNextThrow())); 
        }
        if (GUILayout.Button("FightController Throw"))
        {
            Debug.Log(VirtualData.Inst.con.GetDataByID(cache.TryToPreThrow())); 
        }

    }

    void LogicManagerWindow()
    {
        // click mirrors mouse button 0 and is sent as the ON_FIRE payload while the Fire
        // RepeatButton is held.
        if (Input.GetMouseButtonDown(0))
        {
            click = true;
        }
        if (Input.GetMouseButtonUp(0))
        {
            click = false;
        }

        // The look manager is unpaused on this tab and paused again on the MoveManager tab.
        ctrl.lookMgr.pause = false;
        if (GUILayout.RepeatButton("FightController Fire"))
        {
            ctrl.notify.broadcast<bool>((ushort)LogcEvent.ON_FIRE, click); 
        }
        if (GUILayout.Button("FightController Fire2"))
        {
            ctrl.notify.broadcast<bool>((ushort)LogcEvent.ON_FIRE2, true);
        }
        if (GUILayout.Button("FightController Reload"))
        {
            ctrl.notify.broadcast((ushort)LogcEvent.ON_RELOAD);
        }
        if (GUILayout.Button("FightController Show"))
        {
            ctrl.notify.broadcast((ushort)LogcEvent.ON_SHOW);
        }
    }

    void AnimatorMgrWindow()
    {
        if (GUILayout.Button("FightController Fire"))
        {
            ctrl.notify.broadcast<int>((ushort)AnimatorEvent.ANIM_FIRE, 0);
        }

        if (GUILayout.Button("FightController Show"))
        {
            ctrl.notify.broadcast<int>((ushort)AnimatorEvent.ANIM_SHOW, 0);
        }
        if (GUILayout.Button("FightController TakeIn"))
        {
            ctrl.notify.broadcast<int>((ushort)AnimatorEvent.ANIM_TAKEIN, 0);
        }
        if (GUILayout.Button("FightController Reload"))
        {
            ctrl.notify.broadcast<int>((ushort)AnimatorEvent.ANIM_RELOAD, 0);
        }
    }

    void ViewerMgrWindow()
    {
        if (GUILayout.Button("FightController Judge Mode"))
        {
            // Toggles the locally tracked view mode, then broadcasts GAME_CAME with this
            // controller so the viewer switches to it.
            if (mode == ViewerType.First)
            {
                mode = ViewerType.Third;
            }
            else
            {
                mode = ViewerType.First;
            }
            EventNotify.Broadcastmsg<ViewerType, FightController>((ushort)CombatEventEnum.GAME_CAME,mode,ctrl); 
        }

    }

    void MoveMgrWindow()
    {
        ctrl.lookMgr.pause = true;
        if (GUILayout.Button("FightController Crouch True"))
        {
            ctrl.notify.broadcast<bool>((ushort)MotionEvent.CROUCH, true);
        }
        if (GUILayout.Button("FightController Crouch False"))
        {
            ctrl.notify.broadcast<bool>((ushort)MotionEvent.CROUCH, false);
        }
        if (GUILayout.Button("FightController Jumping"))
        {
            ctrl.notify.broadcast((ushort)MotionEvent.JUMPING);
        }
    }

    void SkinMgrWindow()
    {
        if (GUILayout.Button("FightController toThird"))
        {
            ctrl.ctrlMode = CtrlMode.Third;
        }
        if (GUILayout.Button("FightController toFirst"))
        {
            ctrl.ctrlMode = CtrlMode.First;
        }
    }

    public FightTeam GetTeam()
    {
        if (isTeamA)
        {
            return FightTeam.TeamA;
        }
        else
        {
            return FightTeam.TeamB;
        }
    }

    public int GetSkinID()
    {
        return  skinID;
    }
    public int GetWponID()
    {
        return wponID;
    }

    /// <summary>
    /// A fixed second weapon ID, used by the changeWpon button.
    /// </summary>
    public int GetWpon2ID()
    {

        return 1020291;
    }

    public int GetBioWponID()
    {
        return 0;
    }

    public Equipcontainer GetBioEquipcontainer()
    {
        return VirtualData.Inst.con.GetDataByID(GetBioWponID());
    }

    public Equipcontainer GetEquipcontainer()
    {
        return VirtualData.Inst.con.GetDataByID(GetWponID());
    }

    public Equipcontainer GetEquipcontainer2()
    {
        return VirtualData.Inst.con.GetDataByID(GetWpon2ID());
    }

    public Equipattribute GetEquipattribute(Equipcontainer con)
    {
        return EquipTool.GetEquipattributeByEquip(con, EquipformType.Form1, EquipperformanceType.Primary);
    }
    public Equipform GetEquipform(Equipcontainer con)
    {
        return EquipTool.GetEquipformDataByEquip(con, EquipformType.Form1);
    }
    public Equipperformance GetEquipperformance(Equipcontainer con)
    {
        return EquipTool.GetEquipperformanceByEquip(con, EquipformType.Form1, EquipperformanceType.Primary);
    }

    public Equipui GetEquipui(Equipcontainer con)
    {
        return EquipTool.GetEquipuiDataByEquipForm(con, EquipformType.Form1); 
    }

    /// <summary>
    /// EquipTool.Init runs first. The container and its Form1/Primary form, performance, attribute
    /// and UI data for the current weapon ID are then logged.
    /// </summary>
    void InitEquip()
    {
        EquipTool.Init();

        Debug.Log(GetEquipcontainer());
        Debug.Log(GetEquipform(GetEquipcontainer()));
        Debug.Log(GetEquipperformance(GetEquipcontainer()));
        Debug.Log(GetEquipattribute(GetEquipcontainer()));
        Debug.Log(GetEquipui(GetEquipcontainer()));
    }

    /// <summary>
    /// The first weapon cache from PlayerWponManager, read fresh on each access.
    /// </summary>
    PlayerWponCache cache { get { return PlayerWponManager.Inst.first; } }

}
