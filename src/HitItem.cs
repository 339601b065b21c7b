/*
 * Floating damage number. Began shows the damage divided by 10 with a minus sign. Update then
 * raises it above the position given to OnUpdatePos for MAX seconds, after which it hides the
 * label, disables itself and calls onFinish.
 */
using UnityEngine;

public class HitItem : HudItem
{
    const float MAX = 2.0f;
    public UILabel label;
    public float delta = 0f;

    public Callback<HitItem> onFinish;


    private Transform self;


    private Vector3 localPos;
    private float moveDelta = 10;

    public void Began(int damage, Vector3 localPosition)
    {
        if (self == null) self = transform;

        enabled = true;
        label.enabled = true;
        label.alpha = 1f;

        // Integer division: damage 125 shows -12.
        label.text = "-" + (damage/10).ToString();

        moveDelta = 0f;
        
        delta = 0f;
        self.localPosition = localPosition;
    }

    public void OnUpdatePos(Vector3 position)
    {
        localPos = position;
    }

    void Update()
    {
        if (self == null)
            self = transform;
        moveDelta += Time.deltaTime;
        if (moveDelta < MAX)
        {
            // Rises 0.1 units per second above localPos, in world space, while Began set the local
            // position.
            delta += Time.deltaTime * 0.1f;
            self.position = localPos + Vector3.up * delta;

        }
        else
        {
            label.alpha = 0;
            label.enabled = false;
            enabled = false;

            if (onFinish != null)
                onFinish(this);
        }

    }

}
