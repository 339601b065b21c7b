/*
 * Pulses the sprite's grey tint between minColor and maxColor at full alpha.
 */
using UnityEngine;

public class UISpriteFlash : MonoBehaviour {
    UISprite uiSprite;
    float tempValue;
    public float minColor = 0.7f;
    public float maxColor = 1f;
    public float speed = 2f;

    void Start()
    {
        uiSprite = GetComponent<UISprite>();
    }

    void Update()
    {
        if (uiSprite == null)
        {
            return;
        }
        // With the defaults, the tint climbs 0.3 over 0.6 seconds and falls back over the same
        // time.
        tempValue = minColor + Mathf.PingPong(Time.time / speed, maxColor - minColor);
        uiSprite.color = new Color(tempValue,tempValue,tempValue,1);
    }
}
