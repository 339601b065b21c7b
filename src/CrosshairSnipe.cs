/*
 * Base for scope overlays shown while aiming through a sight. Its Init, Clear, Open, Close and
 * HShoot hooks do nothing here and are overridden per overlay. RefreshUseMaskByFormId turns a
 * weapon form ID into an overlay prefab name. It then reuses the overlay the PartGunSight already
 * holds under that name or instantiates it from Resources, and hands the name and instance to the
 * caller's callback. _tr and background are shared with subclasses, which cache the transform or
 * move the background on and off screen.
 */
using Combat;
using Combat.Data;
using Combat.Enum;
using UIFight.Part;
using UnityEngine;

public class CrosshairSnipe : MonoBehaviour
{
    protected Transform _tr;
    public UITexture background;

    /// <summary>
    /// 初始化渲染准星UI
    /// </summary>
    /// <param name="sight"></param>
    public virtual void Init(PartGunSight sight)
    {

    }

    /// <summary>
    /// 清除准星
    /// </summary>
    /// <param name="sight"></param>
    public virtual void Clear(PartGunSight sight)
    {

    }

    /// <summary>
    /// 打开准星
    /// </summary>
    /// <param name="sight"></param>
    public virtual void Open(PartGunSight sight)
    {

    }

    /// <summary>
    /// 关闭准星
    /// </summary>
    /// <param name="sight"></param>
    public virtual void Close(PartGunSight sight)
    {

    }

    /// <summary>
    /// 刷新瞄准镜准星
    /// </summary>
    /// <param name="sight"></param>
    public static void RefreshUseMask(PartGunSight sight, Callback<string, CrosshairSnipe> onCallback)
    {
        // With no current weapon on the local player, nothing is loaded and the callback is not
        // called.
        if (CombatTool.firstCache.curWeaponItem != null)
        {
            FightRunData data = CombatTool.firstCache.curWeaponItem;
            int formId = data.curForm.form.id;
            RefreshUseMaskByFormId(formId, sight, onCallback);
        }
    }

    public static void RefreshUseMaskByFormId(int formId, PartGunSight sight, Callback<string, CrosshairSnipe> onCallback)
    {
        GameObject origi = null;
        string name = null;
        // Listed form IDs share overlays. For example, 10310202 gives SnipeCrosshairAWP and the
        // path Hud/UIFightComponent/UIFightCrosshair/SnipeCrosshairAWP, and any unlisted ID gets
        // SnipeCrosshairNor.
        switch (formId)
        {
            case 10310031: case 10402151:
                name = "SnipeCrosshairb";
                break;
            case 10309011: case 10309771:
                name = "SnipeCrosshairZues";
                break;
            case 10308152: case 10309272:case 10309742: case 10309852:
                name = "SnipeCrosshairAk47s2";
                break;
            case 10309022: case 10309862:
                name = "SnipeCrosshairM4a1s2";
                break;
            case 10309631: case 10309662:
                name = "SnipeCrosshairM200vs1";
                break;
            case 10310201: case 10310202: case 10310203: case 10401151:
                name = "SnipeCrosshairAWP";
                break;
            case 10309161: case 10309162:
                name = "SnipeCrosshairM82a1s2";
                break;
            case 10310401: case 10310402:
                name = "SnipeCrosshairAk47s5";
                break;
            default:
                name = "SnipeCrosshairNor";
                break;
        }
        CrosshairSnipe snipe = sight.GetCrosshairSnipe(name);
        // Init runs only for a newly created overlay. A reused one is passed on as it is.
        if (snipe == null)
        {
            string path = string.Format("Hud/UIFightComponent/UIFightCrosshair/{0}", name);
            origi = Resources.Load<GameObject>(path);
            GameObject gameObject = Object.Instantiate(origi) as GameObject;
            snipe = gameObject.GetComponent<CrosshairSnipe>();
            // Without a sight root, the instance stays unparented at the scene root.
            if (sight.root != null)
            {
                gameObject.transform.parent = sight.root.transform;
                ExpandTools.Reset(gameObject.transform);
            }
            snipe.Init(sight);
        }
        // The callback receives the overlay whether it was reused or just created.
        if (onCallback != null)
        {
            onCallback.Invoke(name, snipe);
        }
    }

    /// <summary>
    /// 上下抖动指令
    /// </summary>
    /// <param name="bShoot">是否射击</param>
    public virtual void HShoot(bool bShoot) 
    {
    }
}
