/*
 * Builds NGUI widgets in code. Each helper makes or takes a GameObject and attaches it under a
 * parent with ChangeParent, which keeps its local transform and puts it on the UI layer. It then
 * adds and sizes a panel, sprite, button or label. The atlas for a sprite or button is looked up
 * from the sprite name through UITools.UpdateAtlas.
 */
using UnityEngine;

public class HotUpdateUITool {

    public static void ChangePRSDefault(Transform tra)
    {
        tra.localPosition = Vector3.zero;
        tra.localRotation = Quaternion.Euler(Vector3.zero);
        tra.localScale = Vector3.one;
    }

    public static void ChangeParent(Transform obj, Transform parent)
    {
        // Passing false keeps the local position, rotation and scale, so values set afterwards are
        // relative to the parent. The layer change applies to this object only, not to its
        // children.
        obj.SetParent(parent, false);
        ChangeLayer(obj.gameObject, "UI");
    }

    public static void ChangeLayer(GameObject obj, string layerStr)
    {
        obj.gameObject.layer = LayerMask.NameToLayer(layerStr);
    }

    public static void InitPanel(GameObject obj, int depth)
    {
        UIPanel panel = obj.AddComponent<UIPanel>();
        panel.depth = depth;
        // A kinematic Rigidbody without gravity is added next to the panel, so physics never moves
        // it.
        Rigidbody uiRigidbody = obj.AddComponent<Rigidbody>();
        uiRigidbody.useGravity = false;
        uiRigidbody.isKinematic = true;
    }

    public static UISprite InitSprite(GameObject obj, string sprName, Vector3 position, Vector3 scale, int depth, int type, Vector2 size)
    {
        GameObject spriteObj = new GameObject("Spr");
        ChangeParent(spriteObj.transform, obj.transform);
        spriteObj.transform.localPosition = position;
        UISprite sprite = spriteObj.AddComponent<UISprite>();
        sprite.atlas = UITools.UpdateAtlas(sprName);
        sprite.spriteName = sprName;
        // Only type 1 selects sliced; any other value leaves the sprite's default type.
        if (type == 1)
        {
            sprite.type = UIBasicSprite.Type.Sliced;

        }
        sprite.depth = depth;
        // Sizes are truncated to whole pixels, e.g. 120.9 becomes 120.
        sprite.width = (int)size.x;
        sprite.height = (int)size.y;
        sprite.Update();
        // Scale is applied only after the widget has been sized and updated, then the widget is
        // invalidated.
        spriteObj.transform.localScale = scale;
        sprite.Invalidate(false);
        return sprite;
    }

    public static UIButton InitBtn(GameObject obj, string sprName, Vector2 size )
    {
        GameObject btnObj = new GameObject("Btn");
        ChangeParent(btnObj.transform, obj.transform);
        BoxCollider collider = btnObj.AddComponent<BoxCollider>();
        UISprite sprite = btnObj.AddComponent<UISprite>();
        sprite.atlas = UITools.UpdateAtlas(sprName);
        sprite.spriteName = sprName;
        sprite.type = UIBasicSprite.Type.Sliced;
        sprite.width = (int)size.x;
        sprite.height = (int)size.y;
        sprite.MakePixelPerfect();
        // The BoxCollider added above is fitted to the sprite's final size, so the clickable area
        // matches what is drawn.
        sprite.ResizeCollider();
        return btnObj.AddComponent<UIButton>();
    }

    public static void InitLabel(GameObject root, Font font, string text, Vector3 position, int depth,Vector2 size,Color color)
    {
        GameObject lblObj = new GameObject("Lbl");
        ChangeParent(lblObj.transform, root.transform);
        lblObj.transform.localPosition = position;
        UILabel lbl = lblObj.AddComponent<UILabel>();
        lbl.trueTypeFont = font;
        lbl.depth = depth;
        lbl.width = (int)size.x;
        lbl.height = (int)size.y;
        // Font size is fixed at 40 whatever size the label is given.
        lbl.fontSize = 40;
        lbl.text = text;
        lbl.color = color;
    }
}
