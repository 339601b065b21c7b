/*
 * A pop-up text entry for IPopInfoItem users: Resize with a container width sets the label to that
 * width and reports it with the label height, while the other Resize stretches the sprite to the
 * label's width.
 */
using UnityEngine;

public class PopTextInfoItem : MonoBehaviour, IPopInfoItem {

    public UILabel label;

    public UISprite sprite;

    public int Height
    {
        get
        {
            return this.label.height;
        }
    }

    public GameObject MyGameObject()
    {
        return this.gameObject;
    }

    // Use this for initialization
    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {
    }

    public void Resize(int containerWidth, out int width, out int height)
    {
        this.label.width = containerWidth;
        width = containerWidth;
        height = this.label.height;
    }

    public void Resize()
    {
        this.sprite.width = this.label.width;
    }

    /// <summary>
    /// A value of 0 is fully opaque and 1 fully transparent; the sprite may be null, but the label
    /// must be set.
    /// </summary>
    public void ProcessFadeout(float value)
    {
        this.label.alpha = 1.0f - value;
        if (this.sprite != null)
        {
            this.sprite.alpha = 1.0f - value;
        }
    }
}
