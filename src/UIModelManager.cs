/*
 * Keeps two copies of the player's UI character model, one per team, and shows only the one
 * matching the selected team. DefaultModel and the UpdateModel overloads gather skin, weapon and
 * drone ids and call UpdateSkin, then UpdateEquip, then UpdateUav. UpdateSkin must run first
 * because it destroys and recreates both controllers that the other two then fill. Each step
 * returns early when the visible controller already holds the requested id. Loaded prefabs are
 * held in two AssetUse holders, one for character models and one for weapons, and are cleared
 * before new ones are loaded. The last position and scale are kept so a rebuilt model can be put
 * back instantly.
 */
using UnityEngine;
using Combat;

public class UIModelManager : MonoBehaviour
{
    public static UIModelManager Instance;
    /// <summary>
    /// Always points at either _uiModelCtrlA or _uiModelCtrlB, picked by _teamType; the
    /// early-return id checks in the Update methods read only this one.
    /// </summary>
    private UIModelController _uiModelCtrl;//当前UI上的角色模型
    private UIModelController _uiModelCtrlA;
    private UIModelController _uiModelCtrlB;
    /// <summary>
    /// Holds the loaded weapon assets; UpdateEquip clears it after destroying the weapon instances
    /// and before loading new ones.
    /// </summary>
    private AssetLoader.AssetUse _wpon = new AssetLoader.AssetUse();
    /// <summary>
    /// Holds the loaded character prefabs; UpdateSkin clears it before CreateCharModel loads the
    /// two team prefabs.
    /// </summary>
    private AssetLoader.AssetUse _persion = new AssetLoader.AssetUse();

    public AssetLoader.AssetUse wponUse
    {
        get { return _wpon; }
    }
    public AssetLoader.AssetUse PersionUse
    {
        get { return _persion; }
    }

    private Vector2 ModelDefaultPos = new Vector2(-0.25f, 0.04f);
    /// <summary>
    /// Last position and scale passed to ToPositionAndScale, reused by UpdateModel(int) to restore
    /// the layout after a rebuild.
    /// </summary>
    private Vector2 _oldPosition = new Vector2(-0.25f, 0.04f);
    private float _oldScale = 1;                //缩放比例
    private FightTeam _teamType = FightTeam.TeamA;
    
    void Awake()
    {
        // A plain static handle; whichever instance runs Awake last becomes Instance.
        Instance = this;
    }

    //主界面（person）默认显示当前模型，a队，步枪(com force)
    public void DefaultModel()
    {
        if (_uiModelCtrl == null)
        {
            Character charData = Combat.SkinMgr.combatSkinCharacter.GetPlayerCharacterData(GameProData.Inst().player.me.modelId, EInfType.MonLv4, FightTeam.TeamA);
            _uiModelCtrl = CreateCharModel(charData, FightTeam.TeamA);
            Destroy(_uiModelCtrl.gameObject);
        }

        int skinId = GameProData.Inst().player.me.modelId;
        UpdateSkin(skinId);

        // The weapon and drone come from the equip list defaults, and a missing default drone maps
        // to id 0.
        int wponId = GameProData.Inst().equipList.GetDefaultEquipId();
        UpdateEquip(wponId, EquipformType.Form1);

        CSEquipData uavData = GameProData.Inst().equipList.GetDefaultUavId();
        int uavId = 0;
        if (uavData != null)
        {
            uavId = uavData.vXmlId;
        }
        UpdateUav(uavId);

        // Moves both team models to the default spot at scale 1 over 0.3, which also records these
        // values as the last layout.
        ToPositionAndScale(ModelDefaultPos.x, ModelDefaultPos.y, 1f, 0.3f);
        SetModelActive(true);
    }
    //更新角色模型特效
    public void UpdateModelEffect()
    {
        if (_uiModelCtrl != null)
        {
            _uiModelCtrl.ShowHideEffect();
        }
    }

    
    //更新角色模型
    public void UpdateModel(int id, EquipformType formType = EquipformType.Form1)
    {
        // Starts from everything the player currently has equipped and swaps in only the slot
        // matching the item's type. For example, an id whose UIBase type is EQUIP keeps the
        // player's skin and default drone and changes only the weapon; an id of any other type
        // rebuilds with all defaults.
        int skinId = GameProData.Inst().player.me.modelId;
        int equipId = GameProData.Inst().equipList.GetDefaultEquipId();
        int uavId = 0;
        CSEquipData uavData = GameProData.Inst().equipList.GetDefaultUavId();
        if (uavData != null)
        {
            uavId = uavData.vXmlId;
        }

        Uibase uibase = new Uibase();
        EquipTool.GetUIBaseByID(id, ref uibase);
        if (uibase.type == CUSTOMTYPE.SKIN)
        {
            skinId = id;
        }
        else if (uibase.type == CUSTOMTYPE.EQUIP)
        {
            equipId = id;
        }
        else if (uibase.type == CUSTOMTYPE.UAV)
        {
            uavId = id;
        }

        UpdateSkin(skinId);
        UpdateEquip(equipId,EquipformType.Form1);
        UpdateUav(uavId);
        // Time 0 snaps the rebuilt models straight back to the last recorded position and scale.
        ToPositionAndScale(_oldPosition.x, _oldPosition.y, _oldScale, 0f);
    }

    //更新角色模型
    public void UpdateModel(int skinid, int equipid, int uavid, EquipformType formType = EquipformType.Form1)
    {
        int skinId = skinid;
        // A skin id of 0 or less falls back to the player's own model; the weapon and drone ids
        // are used as given, and the models are not repositioned.
        if (skinId <= 0)
        {
            skinId = GameProData.Inst().player.me.modelId;
        }
        UpdateSkin(skinId);
        UpdateEquip(equipid,formType);
        UpdateUav(uavid);
    }

    private void UpdateUav(int uavId)
    {
        // Only the visible controller's UavId is compared, so a match there skips the update for
        // both teams.
        if (_uiModelCtrl != null && _uiModelCtrl.UavId == uavId)
        {
            return;
        }

        // Both teams' drone objects are destroyed and their UavId reset to 0 before each
        // controller loads the new drone.
        if (_uiModelCtrlA != null && _uiModelCtrlA.curUavObj != null)
        {
            Destroy(_uiModelCtrlA.curUavObj);
            _uiModelCtrlA.UavId = 0;
        }
        if (_uiModelCtrlB != null && _uiModelCtrlB.curUavObj != null)
        {
            Destroy(_uiModelCtrlB.curUavObj);
            _uiModelCtrlB.UavId = 0;
        }
        if (_uiModelCtrlA != null)
        {
            _uiModelCtrlA.UpdateUavData(uavId);
        }
        if (_uiModelCtrlB != null)
        {
            _uiModelCtrlB.UpdateUavData(uavId);
        }
    }

    private void UpdateEquip(int equipId,EquipformType formType)
    {
        if (_uiModelCtrl != null && _uiModelCtrl.EquipId == equipId)
        {
            return;
        }

        // Right-hand and left-hand weapon objects on both controllers are destroyed before the
        // shared weapon assets are cleared.
        if (_uiModelCtrlA != null)
        {
            if (_uiModelCtrlA.curWponObj != null)
            {
                Destroy(_uiModelCtrlA.curWponObj);
            }
            if (_uiModelCtrlA.leftWponObj != null)
            {
                Destroy(_uiModelCtrlA.leftWponObj);
            }
        }
        if (_uiModelCtrlB != null)
        {
            if (_uiModelCtrlB.curWponObj != null)
            {
                Destroy(_uiModelCtrlB.curWponObj);
            }
            if (_uiModelCtrlB.leftWponObj != null)
            {
                Destroy(_uiModelCtrlB.leftWponObj);
            }
        }
        wponUse.ClearAndGC();
        if (_uiModelCtrlA != null)
        {
            _uiModelCtrlA.UpdateWponData(equipId,formType);
        }
        if (_uiModelCtrlB != null)
        {
            _uiModelCtrlB.UpdateWponData(equipId,formType);
        }
    }

    private void UpdateSkin(int skinId)
    {
        if (_uiModelCtrl != null && _uiModelCtrl.SkinId == skinId)
        {
            return;
        }
        
        // Both team models are destroyed whole, taking their attached weapon and drone objects
        // with them, so equipment has to be set again afterwards.
        if (_uiModelCtrlA != null)
        {
            Destroy(_uiModelCtrlA.gameObject);
        }
        if (_uiModelCtrlB != null)
        {
            Destroy(_uiModelCtrlB.gameObject);
        }
        PersionUse.ClearAndGCToModel();
        Character charDataA = Combat.SkinMgr.combatSkinCharacter.GetPlayerCharacterData(skinId, EInfType.MonLv4, FightTeam.TeamA);
        Character charDataB = Combat.SkinMgr.combatSkinCharacter.GetPlayerCharacterData(skinId, EInfType.MonLv4, FightTeam.TeamB);
        // Both teams' character data must exist; if either is missing, no new model is created for
        // either team.
        if (charDataA == null || charDataB == null)
        {
            return;
        }
        _uiModelCtrlA = CreateCharModel(charDataA, FightTeam.TeamA);
        if (_uiModelCtrlA != null)
        {
            _uiModelCtrlA.SkinId = skinId;
        }
        _uiModelCtrlB = CreateCharModel(charDataB, FightTeam.TeamB);
        if (_uiModelCtrlB != null)
        {
            _uiModelCtrlB.SkinId = skinId;
        }
        // Only the model of the selected team is left active; the other stays built so
        // ChangeTeamType can switch without reloading.
        if (_teamType == FightTeam.TeamA)
        {
            _uiModelCtrl = _uiModelCtrlA;
        }
        else
        {
            _uiModelCtrl = _uiModelCtrlB;
        }
        if (_uiModelCtrlA != null)
        {
            _uiModelCtrlA.SetModelActive(_teamType == FightTeam.TeamA);
        }
        if (_uiModelCtrlB != null)
        {
            _uiModelCtrlB.SetModelActive(_teamType == FightTeam.TeamB);
        }
    }

    private UIModelController CreateCharModel(Character charData, FightTeam team)
    {
        // Team-specific prefabs are named by picture id and the team's numeric value, so picid 12
        // with a team value of 1 gives "ui_12_1". A character type above 2 uses one shared prefab
        // "ui_12" for both teams.
        string resNamePath = string.Format("ui_{0}_{1}", charData.picid, (int)(byte)team);
        if (charData.type > 2)
        {
            resNamePath = string.Format("ui_{0}", charData.picid);
        }

        GameObject oriPrefab = (GameObject)PersionUse.LoadAsset(AssetType.GAMEOBJECT, resNamePath);
        
        if (oriPrefab == null)
        {
            // Returns null when the prefab is missing; callers in UpdateSkin check for null before
            // setting SkinId.
            return null;
        }
        GameObject newModel = (GameObject)GameObject.Instantiate(oriPrefab);
        newModel.name = resNamePath;
        // The copy is parented under this manager with an identity local transform; placement is
        // then left to ToPositionAndScale.
        newModel.transform.parent = this.transform;
        newModel.transform.localScale = Vector3.one;
        newModel.transform.localPosition = Vector3.zero;
        newModel.transform.localEulerAngles = new Vector3(0, 0, 0);
        // The prefab is expected to carry a UIModelController, which is initialised with the
        // character data and this manager.
        UIModelController modelCtrl = newModel.GetComponent<UIModelController>();
        modelCtrl.Init(charData, this);
        return modelCtrl;
    }

    /// <summary>
    /// Sends the same target to both team models so the hidden one is already in place when teams
    /// are switched.
    /// </summary>
    public void ToPositionAndScale(float posX, float posY, float scale = 1.0f, float time = 0.5f)
    {
        if (_uiModelCtrlA != null)
        {
            _uiModelCtrlA.ToPositionAndScale(posX, posY, scale, time);
        }
        if (_uiModelCtrlB != null)
        {
            _uiModelCtrlB.ToPositionAndScale(posX, posY, scale, time);
        }
        _oldPosition = new Vector2(posX, posY);
        _oldScale = scale;
    }

    //显示当前角色模型
    public void SetModelActive(bool isActive)
    {
        // Affects only the selected team's model; the other team's model keeps its own active
        // state.
        if (_uiModelCtrl != null)
        {
            _uiModelCtrl.SetModelActive(isActive);
        }
    }

    //隐藏当前角色模型，变更到队伍
    public void ChangeTeamType()
    {
        // Flips the team and repoints _uiModelCtrl at the matching prebuilt model, then shows only
        // that one.
        if (_teamType == FightTeam.TeamA)
        {
            _teamType = FightTeam.TeamB;
            _uiModelCtrl = _uiModelCtrlB;
        }
        else
        {
            _teamType = FightTeam.TeamA;
            _uiModelCtrl = _uiModelCtrlA;
        }

        if (_uiModelCtrlA != null)
        {
            _uiModelCtrlA.SetModelActive(_teamType == FightTeam.TeamA);
        }
        if (_uiModelCtrlB != null)
        {
            _uiModelCtrlB.SetModelActive(_teamType == FightTeam.TeamB);
        }
    }

    //初始化队伍信息
    public void InitTeamType(UISprite TeamSpr)
    {
        // Blue icon for TeamA and red for TeamB.
        string spriteName = "comm_1_icon_camp_blue_n";
        if (_teamType == FightTeam.TeamB)
        {
            spriteName = "comm_1_icon_camp_red_n";
        }
        if (TeamSpr != null)
        {
            Debug.Log("InitTeamType 1>> " + TeamSpr.transform.parent);
            Debug.Log("InitTeamType 2>> " + _uiModelCtrl + " ; " + (_uiModelCtrl != null ? _uiModelCtrl.Character : null));
            Debug.Log("InitTeamType 2>> " + _uiModelCtrl + " ; " + (_uiModelCtrl != null ? _uiModelCtrl.Character : null));
            if (_uiModelCtrl != null)
            {
                // The sprite's parent is shown only for character types 2 or lower, the same types
                // that CreateCharModel loads as team-specific prefabs.
                TeamSpr.transform.parent.gameObject.SetActive(_uiModelCtrl.Character.type <= 2);
                TeamSpr.spriteName = spriteName;
            }
        }
    }
}
