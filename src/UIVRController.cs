/*
 * Lets a head-mounted camera drive the NGUI interface by gaze. Each frame outside Normal mode it
 * casts a ray from the view centre onto a render panel collider and turns the hit into 0..1
 * coordinates on that panel. It then asks uiCamera which widget lies at that point. Hover enter
 * and leave notifications and the gaze marker colour follow changes of that widget. The result is
 * cached so the joystick A and OK handlers can send OnClick to it.
 */
using UnityEngine;

public class UIVRController : MonoBehaviour
{
    public Camera cameraHead;
    public UICamera uiCamera;
    public  Collider renderPanel;
    public  string layerNameUI;
    public Renderer gaze;
    public TextMesh tmInfo;
    private GameObject lastHitGObj;
    private GameObject gobjCacheUIHit;
    private Color colorNormal = Color.white;
    private Color colorHover = Color.green;

    private void Update()
    {
        // With no UI camera or in Normal mode nothing is tracked, and gobjCacheUIHit keeps its
        // last value.
        if (uiCamera == null) return;
        if (VRManager._Mode == EVRMode.Normal) return;

        GameObject gobjUIHit = GetUICenterGObj();
        // Cached every tracked frame, including null, for the joystick click handlers.
        gobjCacheUIHit = gobjUIHit;
        if (gobjUIHit != null)
        {
            // Only when the target changes: unhover the old one, hover the new one, and tint the
            // gaze green for buttons and drag scroll views.
            if (lastHitGObj != gobjUIHit)
            {
                if (lastHitGObj != null)
                {
                    UICamera.Notify(lastHitGObj, "OnHover", false);
                }

                UICamera.Notify(gobjUIHit, "OnHover", true);
                if(gobjUIHit.GetComponent<UIButton>() != null || gobjUIHit.GetComponent<UIDragScrollView>() != null)
                {
                    gaze.sharedMaterial.color = colorHover;
                }else{
                    gaze.sharedMaterial.color = colorNormal;
                }
                UICamera._MHover = gobjUIHit;
            }

            lastHitGObj = gobjUIHit;
        }
        else
        {
            // Nothing under the gaze: clear hover state and reset the gaze colour.
            if (lastHitGObj != null)
            {
                UICamera.Notify(lastHitGObj, "OnHover", false);
                lastHitGObj = null;
            }
            UICamera._MHover = null;
            gaze.sharedMaterial.color = colorNormal;
        }
    }

    public void OnJoyBtnA(EJoyBtnAct actType)
    {
        // Only the Act phase clicks. DontRequireReceiver lets the hit object have no OnClick
        // handler.
        if (gobjCacheUIHit != null && actType == EJoyBtnAct.Act)
        {
            gobjCacheUIHit.SendMessage("OnClick", null, SendMessageOptions.DontRequireReceiver);
        }
    }

    public void OnJoyBtnOKMoJing(EJoyBtnAct actType)
    {
        if (gobjCacheUIHit != null && actType == EJoyBtnAct.Act)
        {
            gobjCacheUIHit.SendMessage("OnClick", null, SendMessageOptions.DontRequireReceiver);
        }
    }

    //屏幕中心射线碰撞ui判断
    private GameObject GetUICenterGObj()
    {
        GameObject gobjUIHit = null;
        Vector3 posHit = Vector3.zero;
        RaycastHit info;
        Ray rayCenter = cameraHead.ViewportPointToRay(new Vector3(0.5f, 0.5f, 1f));
        Debug.DrawRay(rayCenter.origin, rayCenter.direction * 500f, Color.red);

        // Only colliders on the render panel's layer within 500 units count as hits.
        if (Physics.Raycast(rayCenter, out info, 500f, 1 << renderPanel.gameObject.layer))
        {
            posHit = info.point;
            Vector3 pos = RanderPanelPos2UIViewPortPos(posHit);
            if (UICamera.UICameraRaycast(pos, uiCamera))
            {
                gobjUIHit = UICamera.hoveredObject;
            }
        }

        return gobjUIHit;
    }

    //渲染面板坐标转换为ui视口坐标
    private Vector3 RanderPanelPos2UIViewPortPos(Vector3 pos)
    {
        // Treats the panel as a unit quad sized by its localScale. It finds the bottom-left
        // corner, projects the offset onto the panel's right and up axes and divides by the scale.
        // E.g. with scale 4 by 2, a hit at the centre is 2 right and 1 up from the corner, giving
        // (0.5, 0.5).
        Vector3 posCenterFarLeftBottom = Vector3.zero;
        float sclX = renderPanel.transform.localScale.x;
        float sclY = renderPanel.transform.localScale.y;
        posCenterFarLeftBottom = renderPanel.transform.position - 0.5f * renderPanel.transform.right * sclX - 0.5f * renderPanel.transform.up * sclY;
        Vector3 dis = pos - posCenterFarLeftBottom;
        Vector3 pos2Local = Vector3.zero;
        pos2Local.x = Vector3.Dot(dis, renderPanel.transform.right) / sclX;
        pos2Local.y = Vector3.Dot(dis, renderPanel.transform.up) / sclY;

        return pos2Local;
    }

    //渲染面板坐标转换为屏幕坐标
    private Vector3 RanderPanelPos2UIScreenPos(Vector3 pos)
    {
        Bounds bd = renderPanel.bounds;
        Vector3 posLocal = pos - bd.min;
        return new Vector3(posLocal.x * Screen.width / bd.size.x, posLocal.y * Screen.height / bd.size.y, 1f);
    }
}
