/*
 * Spawns warning effects for danger areas, groups them by monster ID and answers whether a point
 * lies in any stored area. AddDA spawns a quad effect when width and height are both non-zero, and
 * a circle effect otherwise; it then initialises the effect's RaidDangerAreaCtrl and files it
 * under the monster. RemoveDA removes a monster's whole group. The static shader property IDs are
 * set by the constructor, so they are valid only after one instance has been created.
 */
using UnityEngine;
using Fighting;
using System.Collections.Generic;
using Combat.Data;
using Combat.UAV;
using Combat.Controller;
using Photon;


using Combat.Game;
using Combat.Controller.Net;
using Combat.Controller.Skill;

public class RaidDangerManager
{
    public static int shaderParamIdWidth;
    public static int shaderParamIdHeight;
    public static int shaderParamIdAng;
    public static int shaderParamIdRNear;
    public static int shaderParamIdRFar;
    /// <summary>
    /// Danger-area controllers per monster ID. One monster may own several areas at once.
    /// </summary>
    Dictionary<int, List<RaidDangerAreaCtrl>> dicDACtrls = new Dictionary<int, List<RaidDangerAreaCtrl>>();

    public RaidDangerManager()
    {
        shaderParamIdWidth = Shader.PropertyToID("_Width");
        shaderParamIdHeight = Shader.PropertyToID("_Height");
        shaderParamIdAng = Shader.PropertyToID("_Ang");
        shaderParamIdRNear = Shader.PropertyToID("_RNear");
        shaderParamIdRFar = Shader.PropertyToID("_RFar");
    }

    public void AddDA(int monId, Transform lockTarget, Vector3 oriPos, Vector3 dir, float rNear, float rFar, int ang, float width = 0, float height = 0)
    {
        // The origin is raised by 0.1 on y. The raised point is both where the effect spawns and
        // what the controller stores.
        oriPos.y += 0.1f;
        GameObject go = null;
        if (width != 0 && height != 0)
        {
            go = EffectManagerForBattle._Instane.AddEffToPosDelay("EffSKillWarningQuad", oriPos, dir, false);
        }
        else
        {
            go = EffectManagerForBattle._Instane.AddEffToPosDelay("EffSKillWarningCirle", oriPos, dir, false);
        }
        go.name = monId.ToString();
        RaidDangerAreaCtrl ctrl = go.GetComponent<RaidDangerAreaCtrl>();
        // Reuses a RaidDangerAreaCtrl already on the effect object, and adds one only when none
        // exists.
        if (ctrl == null)
        {
            ctrl = go.AddComponent<RaidDangerAreaCtrl>();
        }
        ctrl.Init(lockTarget, oriPos, dir, rNear, rFar, ang, width, height);
        if (dicDACtrls.ContainsKey(monId))
        {
            dicDACtrls[monId].Add(ctrl);
        }
        else
        {
            List<RaidDangerAreaCtrl> list = new List<RaidDangerAreaCtrl>();
            list.Add(ctrl);
            dicDACtrls.Add(monId, list);
        }
    }

    public void RemoveDA(int monId)
    {
        if (dicDACtrls.ContainsKey(monId))
        {
            List<RaidDangerAreaCtrl> list = dicDACtrls[monId];
            for (int i = 0; i < list.Count; i++)
            {
                RaidDangerAreaCtrl ctrl = list[i];
                // Only objects active in the hierarchy are passed to RemoveEff, but the monster's
                // whole list is dropped either way.
                if (ctrl.gameObject != null && ctrl.gameObject.activeInHierarchy)
                {
                    EffectManagerForBattle._Instane.RemoveEff(ctrl.gameObject);
                }

            }
        }
        // Dictionary.Remove on a missing key returns false and changes nothing.
        dicDACtrls.Remove(monId);
    }

    /// <summary>
    /// Removes a single effect and clears its mon field, but leaves the controller in its monster's
    /// list until RemoveDA runs for that monster.
    /// </summary>
    public void RemoveDa(RaidDangerAreaCtrl ctl)
    {
        if (ctl != null && ctl.gameObject != null && ctl.gameObject.activeInHierarchy)
        {
            EffectManagerForBattle._Instane.RemoveEff(ctl.gameObject);
            ctl.mon = null;
        }
    }

    public bool CheckInDanger(Vector3 pos)
    {
        bool hasInArea = false;
        foreach (List<RaidDangerAreaCtrl> item in dicDACtrls.Values)
        {
            for (int i = 0; i < item.Count; i++)
            {
                RaidDangerAreaCtrl ctl = item[i];
                if (ctl != null)
                {

                    DangerArea da = ctl.da;
                    // Areas for which IsNULL returns true are skipped.
                    if (da.IsNULL())
                    {
                        continue;
                    }
                    // Areas with positive width and height are tested as rectangles in the XZ
                    // plane, using the origin and the direction projected to XZ. Every other area
                    // is tested with InCircle using its near and far radii and its angle.
                    if (da.width > 0 && da.height > 0)
                    {
                        Vector2 p0 = new Vector2(pos.x, pos.z);
                        Vector2 p1 = new Vector2(da.oriPos.x, da.oriPos.z);
                        Vector2 p2 = new Vector2(da.dir.x, da.dir.z);
                        if (GTool.InRect(p0, p1, p2, da.width, da.height))
                        {
                            hasInArea = true;
                            break;
                        }

                    }
                    else if (GTool.InCircle(pos, da.oriPos, da.dir, da.rNear, da.rFar, da.ang))
                    {
                        hasInArea = true;
                    }
                }

                // Once hasInArea is true it never resets, so the result stays true. These breaks
                // end only the inner loop, and each later list is left after its first element.
                if (hasInArea)
                {
                    break;
                }
            }
        }
        return hasInArea;
    }
}
