/*
 * Training-level component that owns the target, trigger and drop-point groups set in the
 * inspector. Awake hides the trigger and target groups and numbers the melee and first gun
 * targets. Guide steps later show one target group by attack index, activate one trigger point and
 * count kills. The last group shown is remembered, so the kill counter can hide it again and end
 * the step when the count runs out.
 */
using UnityEngine;
using System.Collections.Generic;
using NewRoom;
using Guide;
using static Battle;

public class TrainingManager : MonoBehaviour
{
    public List<Transform> triggerPointList;
    public List<Transform> tragetListByAimingEffect;
    public List<Transform> targetListByMelee;
    public List<Transform> targetListByGun1;
    public List<Transform> targetListByGun2;
    public List<Transform> targetListByThrow;
    public List<Transform> targetListByGuidePoint;
    public Transform c4TransformPoint;
    public BoxCollider targetBoxCollider;
    public List<Transform> dropPointList;
    public RoomManager roomManager;
    public Camera firstCamera;
   
    /// <summary>
    /// Kills still needed before the shown group is hidden. It is set from the step's killCount
    /// only for attack index 3.
    /// </summary>
    public int _curKillCount ;
    public int curKillCount
    {
        get { return _curKillCount;}
        set { _curKillCount = value; }
    }
    /// <summary>
    /// Hides the trigger group and all five target groups, which also turns off the melee box
    /// collider, before owner IDs are assigned. Drop points and guide points are left as they are.
    /// </summary>
    void Awake()
    {
        HideList(triggerPointList, false);
        HideList(tragetListByAimingEffect, false);
        HideList(targetListByMelee, false);
        HideList(targetListByGun1, false);
        HideList(targetListByGun2, false);
        HideList(targetListByThrow, false);

        InitByTargetList();
        AddListevent();
    }

    public void AddListevent()
    {
    }

    /// <summary>
    /// 移除事件
    /// </summary>
    public void ReleaseListEvent()
    {

    }

    /// <summary>
    /// Switches from the intro camera to the room by disabling the camera and enabling the room
    /// manager.
    /// </summary>
    public void OnActiveRoomManager()
    {
        firstCamera.enabled = false;
        roomManager.enabled = true;
    }

   
    void ConnectPhoton()
    {
    }

    
    /// <summary>
    /// Gives AimingObjects owner IDs counting from 1, melee targets first and then the first gun
    /// group. A target with no AimingObjects gets no ID and uses none up. Example: melee targets A,
    /// B (no component), C and gun target D get 1, 2 and 3.
    /// </summary>
    void InitByTargetList()
    {
        AimingObjects aimingObject = null;
        Transform targetTrans = null;
        int ownerId = 1;
        for (int i = 0; i < targetListByMelee.Count; i++)
        {
            aimingObject = targetListByMelee[i].GetComponent<AimingObjects>();
            if (aimingObject != null)
            {
                aimingObject.OwnerId = ownerId;
                ownerId++;
            }
            else
            {
                continue;
            }
        }
        for (int i = 0; i < targetListByGun1.Count; i++)
        {
            aimingObject = targetListByGun1[i].GetComponent<AimingObjects>();
            if (aimingObject != null)
            {
                aimingObject.OwnerId = ownerId;
                ownerId++;
            }
            else
            {
                continue;
            }
        }
    }

    /// <summary>
    /// Activates only the group matching the step's attack index: 0 aiming, 1 melee, 2 gun 1, 3 gun
    /// 2, 4 throw. All other groups are deactivated. The box collider is set by the melee call and
    /// again right after, and it ends up active only for index 1. Each call with true stores its
    /// list, so _list ends as the shown group. For an index outside 0 to 4, every group is hidden
    /// and _list keeps its previous value.
    /// </summary>
    public void SetListHideByIndex()
    {
        int guideIndex = GuideManager.Inst.guideData.attackIndex;
        HideList(tragetListByAimingEffect, guideIndex == 0 ? true : false);
        HideList(targetListByMelee, guideIndex == 1 ? true : false);
        targetBoxCollider.gameObject.SetActive(guideIndex == 1);
        HideList(targetListByGun1, guideIndex == 2 ? true : false);
        HideList(targetListByGun2, guideIndex == 3 ? true : false);
        HideList(targetListByThrow, guideIndex == 4 ? true : false);
            if (guideIndex == 3)
            {
                curKillCount = GuideManager.Inst.guideData.killCount;
            }
    }

    public void SetGuidePoint()
    {
    }
    /// <summary>
    /// The group last passed to HideList with true, which RunKillCount hides when the count runs
    /// out.
    /// </summary>
    List<Transform> _list;
    /// <summary>
    /// Activates the trigger point at the step's trggerIndex and deactivates all others. An index
    /// outside the list deactivates every one.
    /// </summary>
    public void ActiveTrgger()
    {
        int index = 0;
        Transform item = null;
        int trggerIndex = GuideManager.Inst.guideData.trggerIndex;
        for (int i = 0; i < triggerPointList.Count; i++)
        {
            item = triggerPointList[i];
            if (i == trggerIndex)
            {
                item.gameObject.SetActive(true);
            }
            else
            {
                item.gameObject.SetActive(false);
            }
        }
    }

    /// <summary>
    /// Sets every non-null entry active when isHide is true and inactive when it is false. Passing
    /// the melee list also sets the target box collider the same way.
    /// </summary>
    void HideList(List<Transform> list, bool isHide)
    {
        if (targetListByMelee == list)
        {
            targetBoxCollider.gameObject.SetActive(isHide);
        }
        int index = 0;
        Transform item = null;
        for (int i = 0; i < list.Count; i++)
        {
            item = list[i];
            if (item != null)
            {
                item.gameObject.SetActive(isHide);
            }
        }
        if (isHide)
        {
            _list = list;
        }
    }
    //计数操作
    public void RunKillCount()
    {
            // Each call counts one kill. At zero or below, the remembered group is hidden and the
            // step ends. Example: killCount 3 ends the step on the third call.
            curKillCount--;
        if (curKillCount <= 0)
        { 
            HideList(_list, false);
            GuideManager.Inst.RunStepEnd();
        }
    }

    /// <summary>
    /// 激活和停用爆炸区域
    /// </summary>
    public void ActivateBattleInstallArea(bool isActivete)
    {
        // True adds a new explosives-area component to the C4 point and activates that object.
        // False destroys one such component, if present, and leaves the object active.
        if (isActivete)
        {
            c4TransformPoint.gameObject.AddComponent<BattleInstallExplosivesArea>();
            c4TransformPoint.gameObject.SetActive(true);
        }
        else
        {
            BattleInstallExplosivesArea instArea = c4TransformPoint.gameObject.GetComponent<BattleInstallExplosivesArea>();
            if (instArea != null)
            {
                GameObject.Destroy(instArea);
            }
        }
    }
}
