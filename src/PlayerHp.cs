/*
 * One pooled overhead HUD entry with a health slider, a name label, an icon and a generated VR
 * icon, placed at a screen point through PlayerHpManager. Parts are hidden by moving them far off,
 * to 10000 units up, and shown again by restoring their local offsets, not by deactivating them.
 */
using UnityEngine;

public class PlayerHp : MonoBehaviour
{
    /// <summary>
    /// Far position used to move widgets out of view.
    /// </summary>
    private static Vector3 up = new Vector3(0f, 10000f, 0f);

    public bool used;

    public int ownerid;

    public UISlider slider;

    public UISprite icon;

    public UILabel name;

    public EVRMode mode = EVRMode.Normal;

    private Camera uicamera;

    private Transform self;

    private Vector3 orgLabel;

    private Vector3 orgicon;

    private UISprite vricon;

    public void Awake()
    {
        // Caches the transform and the default offsets of the label and icon.
        this.self = base.transform;
        this.orgLabel = new Vector3(0f, 16f, 0f);
        this.orgicon = new Vector3(-60f, 10f, 0f);
        // The VR icon is made at runtime from the same atlas as icon, so icon must be assigned in
        // the prefab.
        if (this.vricon == null)
        {
            GameObject gameObject = new GameObject("VrIcon");
            gameObject.transform.parent = this.self;
            global::ExpandTools.Reset(gameObject.transform);
            this.vricon = gameObject.AddComponent<UISprite>();
            this.vricon.atlas = this.icon.atlas;
            this.vricon.spriteName = "comm_1_icon_vr";
            this.vricon.MakePixelPerfect();
        }
        // Every entry starts hidden until show is called.
        this.Hide();
    }

    public void SetData(Vector3 screen, float value, string name)
    {
        if (this.self == null && PlayerHpManager.Inst.camera == null)
        {
            return;
        }
        // Depth is cleared before the screen point is turned into a UI position.
        screen.z = 0f;
        this.self.position = PlayerHpManager.Inst.UIScreenToWorld(screen);
        // Slider value and label text are written only when they change.
        if (this.slider.value != value)
        {
            this.slider.value = value;
        }
        if (this.name.text != name)
        {
            this.name.text = name;
        }
    }

    /// <summary>
    /// Moves every existing part off to the far position; the VR icon is moved through its local
    /// position, the others through world position.
    /// </summary>
    public void Hide()
    {
        if (this.vricon != null)
        {
            this.vricon.transform.localPosition = PlayerHp.up;
        }
        if (this.name != null)
        {
            this.name.transform.position = PlayerHp.up;
        }
        if (this.slider != null)
        {
            this.slider.transform.position = PlayerHp.up;
        }
        if (this.icon != null)
        {
            this.icon.transform.position = PlayerHp.up;
        }
    }

    public void SetColor(Color color)
    {
        this.slider.foregroundWidget.color = color;
        this.name.color = color;
    }

    /// <summary>
    /// A value of -1 for labelAlpha or alpha leaves that part as it is, 0 hides it and anything
    /// else shows it; icon has no -1 case.
    /// </summary>
    public void show(float icon, float labelAlpha = 1f, float alpha = 1f)
    {
        if (labelAlpha != -1f)
        {
            if (labelAlpha == 0f)
            {
                this.name.transform.position = PlayerHp.up;
                if (this.vricon != null)
                {
                    this.vricon.transform.localPosition = PlayerHp.up;
                }
            }
            else
            {
                this.name.transform.localPosition = this.orgLabel;
                // The VR icon only comes back when mode is not Normal.
                if (this.vricon != null && this.mode != EVRMode.Normal)
                {
                    // Puts the VR icon right of the label's centre, e.g. a label 100 wide gives
                    // (0, 16, 0) + (66, 0, 0) = (66, 16, 0).
                    this.vricon.transform.localPosition = this.orgLabel + new Vector3(this.name.width * 0.5f + 16f, 0f, 0f);
                }
            }
        }
        if (alpha != -1f)
        {
            if (alpha == 0f)
            {
                this.slider.transform.position = PlayerHp.up;
            }
            else
            {
                this.slider.transform.localPosition = Vector3.zero;
            }
        }
        if (icon == 0f)
        {
            this.icon.transform.position = PlayerHp.up;
        }
        else
        {
            this.icon.transform.localPosition = this.orgicon;
        }
    }
}
