/*
 * Shows the player's character model on the main menu, together with weapon and Uav attachments.
 * It keeps two model instances built from the same skin, one for FightTeam.TeamA and one for
 * TeamB, and points _uiModelCtrl at the one for the current _teamType; only that one is set
 * active. Skin, weapon and Uav are updated in that order because UpdateSkin destroys and recreates
 * both models. Each update is skipped when the current model already shows the requested id.
 * ToPositionAndScale moves both models and remembers the target so that UpdateModel(int) can
 * restore it.
 */
using UnityEngine;
using Combat;

public class WinMainMenuModelPanel : MonoBehaviour
{
    WinMainMenu _manager;

    /// <summary> 当前显示人物模型</summary>
    UIModelController _uiModelCtrl;
    /// <summary> 进攻方人物模型</summary>
    UIModelController _uiModelCtrlA;
    /// <summary> 防守方人物模型</summary>
    UIModelController _uiModelCtrlB;

    UISprite teamTypeSprite;
    public UISprite TeamTypeSprite
    {
        get { return teamTypeSprite; }
        set { teamTypeSprite = value; }
    }

    /// <summary>
    /// Weapon assets in this handle are cleared before a new weapon loads, while PersionUse loads
    /// and clears character prefabs.
    /// </summary>
    AssetLoader.AssetUse _wpon = new AssetLoader.AssetUse();
    public AssetLoader.AssetUse wponUse { get { return _wpon; } }

    AssetLoader.AssetUse _persion = new AssetLoader.AssetUse();
    public AssetLoader.AssetUse PersionUse { get { return _persion; } }

    /// <summary>
    /// The last target passed to ToPositionAndScale, which UpdateModel(int) reapplies.
    /// </summary>
    Vector2 _oldPosition = Common.MainMenuModelDefaultPos;
    float _oldScale = 1;
    /// <summary> 战斗模式 从进攻方，防守方开始;默认为进攻方 </summary>
    FightTeam _teamType = FightTeam.TeamA;

    public void Init(WinMainMenu manager)
    {
        _manager = manager;
        this.TeamTypeSprite = _manager.TeamTypeSprite;

        //加载默认人物模型
        DefaultModel();
    }

    /// <summary>
    /// Builds the model from the player's current skin, default equipment and default Uav (0 when
    /// there is none), then tweens back to the default position at scale 1 over 0.3.
    /// </summary>
    public void DefaultModel()
    {
        //成功加载新模型后隐藏动画模型
        if (_uiModelCtrl == null)
        {
            // When no model exists yet, a TeamA model is created from the player's model id and
            // handed to Destroy straight away.
            Character tempSkinCharacterData = Combat.SkinMgr.combatSkinCharacter.GetPlayerCharacterData(GameProData.Inst().player.me.modelId, EInfType.MonLv4, FightTeam.TeamA);
            _uiModelCtrl = CreateCharModel(tempSkinCharacterData, FightTeam.TeamA);
            GameObject.Destroy(_uiModelCtrl.gameObject);
        }
        int currentSkinId = GameProData.Inst().player.me.modelId;
        UpdateSkin(currentSkinId);

        int currentEquipId = GameProData.Inst().equipList.GetDefaultEquipId();
        UpdateEquip(currentEquipId, EquipformType.Form1);

        CSEquipData defaultUavIndex = GameProData.Inst().equipList.GetDefaultUavId();
        int currentUavId = 0;
        if (defaultUavIndex != null)
        {
            currentUavId = defaultUavIndex.vXmlId;
        }
        UpdateUav(currentUavId);
        //模型变回初始位置大小
        ToPositionAndScale(Common.MainMenuModelDefaultPos.x, Common.MainMenuModelDefaultPos.y, 1, 0.3f);
    }

    /// <summary>
    /// 总控 更新Lobby 模型显示（上交是装备ID 和 新模型skinId）(换装备)
    /// </summary>
    /// <param name="id"></param>
    public void UpdateModel(int id, EquipformType formType = EquipformType.Form1)
    {
        // id is tested as a skin first, then as an equipment id, then as a Uav id. The first match
        // replaces that part, and the other parts stay at the player's current values. For
        // example, an id with no skin data but a matching equipment entry changes only the weapon.
        // An id that matches nothing redraws the current setup. The saved position and scale are
        // then reapplied with time 0.
        int currentSkinId = GameProData.Inst().player.me.modelId;

        int currentEquipId = GameProData.Inst().equipList.GetDefaultEquipId();

        CSEquipData defaultUavIndex = GameProData.Inst().equipList.GetDefaultUavId();
        int currentUavId = 0;
        if (defaultUavIndex != null)
        {
            currentUavId = defaultUavIndex.vXmlId;
        }
        // The skin lookup uses the current team, and a non-null result marks id as a skin.
        Character tempSkinCharacterData = Combat.SkinMgr.combatSkinCharacter.GetPlayerCharacterData(id, EInfType.MonLv4, _teamType);
        if (tempSkinCharacterData != null)
        {
            // 最后才修改 该ID 表示当前的UI 显示
            currentSkinId = id;
        }
        else
        {
            Equipcontainer tempEquip = EquipTool.GetEquipcontainerDataByID(id);
            if (tempEquip != null)
            {
                currentEquipId = id;
            }
            else
            {
                Uavcontainer tempUav = UavTool.GetUavcontainerById(id);
                if (tempUav != null)
                {
                    currentUavId = id;
                }
            }

        }
        UpdateSkin(currentSkinId);

        UpdateEquip(currentEquipId, formType);

        UpdateUav(currentUavId);

        //模型变回初始位置大小
        ToPositionAndScale(_oldPosition.x, _oldPosition.y, _oldScale, 0);
    }


    /// <summary>
    /// Used when all three ids are known. A skin id of 0 or below falls back to the player's model
    /// id, equipid and uavid are passed on as given, and no repositioning is done.
    /// </summary>
    public void UpdateModel(int skinid, int equipid, int uavid, EquipformType formType = EquipformType.Form1)
    {
        int currentSkinId = skinid;
        if (currentSkinId <= 0)
        {
            currentSkinId = GameProData.Inst().player.me.modelId;
        }


        UpdateSkin(currentSkinId);

        UpdateEquip(equipid, formType);

        UpdateUav(uavid);
    }
    /// <summary>
    /// 更新显示的Uav
    /// </summary>
    private void UpdateUav(int uavId)
    {

        // Skipped when the current model already carries this Uav; otherwise both team models drop
        // their Uav object and reset UavId to 0 before loading the new one.
        if (_uiModelCtrl != null && _uiModelCtrl.UavId == uavId)
            return;

        //销毁Uav
        if (_uiModelCtrlA != null)
        {
            if (_uiModelCtrlA.curUavObj != null)
            {
                Destroy(_uiModelCtrlA.curUavObj);
                _uiModelCtrlA.UavId = 0;
            }
        }
        if (_uiModelCtrlB != null)
        {
            if (_uiModelCtrlB.curUavObj != null)
            {
                Destroy(_uiModelCtrlB.curUavObj);
                _uiModelCtrlB.UavId = 0;
            }
        }


        //创建Uav
        if (_uiModelCtrlA != null)
        {
            _uiModelCtrlA.UpdateUavData(uavId);
        }

        if (_uiModelCtrlB != null)
        {
            _uiModelCtrlB.UpdateUavData(uavId);
        }
    }
    //更新显示的武器
    private void UpdateEquip(int equipId, EquipformType formType)
    {
        // Follows the same skip rule as the Uav. Old weapon objects on both models are destroyed
        // and the weapon asset handle is cleared before both models load the new weapon.
        if (_uiModelCtrl != null && _uiModelCtrl.EquipId == equipId)
            return;

        if (_uiModelCtrlA != null && _uiModelCtrlA.curWponObj != null)
        {
            //销毁武器
            Destroy(_uiModelCtrlA.curWponObj);
        }
        if (_uiModelCtrlB != null && _uiModelCtrlB.curWponObj != null)
        {
            //销毁武器
            Destroy(_uiModelCtrlB.curWponObj);
        }

        wponUse.ClearAndGC();

        //创建武器

        if (_uiModelCtrlA != null)
        {
            _uiModelCtrlA.UpdateWponData(equipId, formType);
        }

        if (_uiModelCtrlB != null)
        {
            _uiModelCtrlB.UpdateWponData(equipId, formType);
        }

    }
    //更新显示的皮肤
    private void UpdateSkin(int skinId)
    {
        // Skipped when the current model already wears this skin.
        if (_uiModelCtrl != null && _uiModelCtrl.SkinId == skinId)
            return;

        //销毁人物
        if (_uiModelCtrlA != null)
        {
            Destroy(_uiModelCtrlA.gameObject);
        }
        if (_uiModelCtrlB != null)
        {
            Destroy(_uiModelCtrlB.gameObject);
        }

        PersionUse.ClearAndGCToModel();


        //创建人物
        Character tempSkinCharacterDataA = Combat.SkinMgr.combatSkinCharacter.GetPlayerCharacterData(skinId, EInfType.MonLv4, FightTeam.TeamA);
        Character tempSkinCharacterDataB = Combat.SkinMgr.combatSkinCharacter.GetPlayerCharacterData(skinId, EInfType.MonLv4, FightTeam.TeamB);

        // Both team variants must exist. If either is missing, the method returns after the old
        // models were destroyed and before any new ones are made.
        if (tempSkinCharacterDataA == null || tempSkinCharacterDataB == null)
        {
            return;
        }

        _uiModelCtrlA = CreateCharModel(tempSkinCharacterDataA, FightTeam.TeamA);
        if (_uiModelCtrlA != null)
            _uiModelCtrlA.SkinId = skinId;

        _uiModelCtrlB = CreateCharModel(tempSkinCharacterDataB, FightTeam.TeamB);
        if (_uiModelCtrlB != null)
            _uiModelCtrlB.SkinId = skinId;

        // The current controller follows _teamType, so ChangeTeamLogic can switch teams without
        // reloading.
        if (_teamType == FightTeam.TeamA)
        {
            _uiModelCtrl = _uiModelCtrlA;
        }
        else
        {
            _uiModelCtrl = _uiModelCtrlB;
        }
        if (_uiModelCtrl != null)
            InitFightTeam();

        //只有当前职业或者敌方职业显示模型  其他模型隐藏
        if (_uiModelCtrlA != null)
        {
            // Only the current team's model is visible; the other stays loaded but inactive.
            _uiModelCtrlA.SetModelActive(_teamType == FightTeam.TeamA);
        }
        if (_uiModelCtrlB != null)
        {
            _uiModelCtrlB.SetModelActive(_teamType == FightTeam.TeamB);
        }
    }

    //根据 Character S_Character_Data 加载模型
    private UIModelController CreateCharModel(Character charData, FightTeam team)
    {
        // The prefab key carries the team number for character types up to 2, while types above 2
        // share one prefab for both teams. For example, picid 5 with type 1 gives ui_5_ followed
        // by the team's numeric value, and picid 5 with type 3 gives ui_5.
        string key = string.Format("ui_{0}_{1}", charData.picid, (int)team);
        if (charData.type > 2)
        {
            key = string.Format("ui_{0}", charData.picid);
        }

        GameObject objectPrefab = (GameObject)PersionUse.LoadAsset(AssetType.GAMEOBJECT, key);
        // A missing prefab returns null; UpdateSkin checks for it.
        if (objectPrefab == null)
        {
            return null;
        }
        // The instance is parented under this panel with identity local position, rotation and
        // scale. The returned UIModelController is null if the prefab lacks one.
        GameObject go = (GameObject)GameObject.Instantiate(objectPrefab);
        go.name = key;
        go.transform.parent = this.transform;
        go.transform.localScale = Vector3.one;
        go.transform.localPosition = Vector3.zero;
  
        go.transform.localEulerAngles = new Vector3(0, 0, 0);


        return go.GetComponent<UIModelController>();
    }



    /// <summary>
    /// Both models are moved so either one is in place after a team switch, and the target is kept
    /// for UpdateModel(int).
    /// </summary>
    public void ToPositionAndScale(float posX, float posY, float scale = 1, float time = 0.5f)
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

    //设例模型是否加载
    public void SetModelActive(bool isActive)
    {
        // Affects only the current team's model.
        if (_uiModelCtrl != null)
        {
            _uiModelCtrl.SetModelActive(isActive);
        }
    }


    /// <summary>
    /// 转换角色战斗模式
    /// </summary>
    /// <param name="skinid"></param>
    public void ChangeTeamLogic(int skinid)
    {

        // Flips between TeamA and TeamB and swaps the current controller; both models already
        // exist, so nothing is loaded.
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
        InitFightTeam();

        if (teamTypeSprite != null)
        {
            // A new TweenRotation is added on each switch and destroyed 0.1 seconds after it
            // finishes.
            TweenRotation tr = teamTypeSprite.gameObject.AddComponent<TweenRotation>();
            tr.from = Vector3.one;
            tr.to = new Vector3(0, -360, 0);
            tr.duration = 0.5f;
            EventDelegate.Add(tr.onFinished, () => UnityEngine.Object.Destroy(tr, 0.1f));

            // Model visibility is switched inside this block, so it changes only when a team
            // sprite is set.
            if (_uiModelCtrlA != null)
            {
                _uiModelCtrlA.SetModelActive(_teamType == FightTeam.TeamA);
            }
            if (_uiModelCtrlB != null)
            {
                _uiModelCtrlB.SetModelActive(_teamType == FightTeam.TeamB);
            }
        }
    }

    /// <summary>
    /// Shows the camp icon only for character types up to 2, the same types that get per-team
    /// prefabs in CreateCharModel. It reads _uiModelCtrl.Character, so a current model must exist
    /// when this runs.
    /// </summary>
    public void InitFightTeam()
    {
        //初始化战队
        string teamSpriteName = "comm_1_icon_camp_blue_n";
        if (_teamType == FightTeam.TeamB)
        {
            teamSpriteName = "comm_1_icon_camp_red_n";
        }
        if (teamTypeSprite != null)
        {
            teamTypeSprite.transform.parent.gameObject.SetActive(_uiModelCtrl.Character.type <= 2);
            teamTypeSprite.spriteName = teamSpriteName;
        }

    }


}
