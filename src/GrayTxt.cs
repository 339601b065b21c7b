/*
 * Each frame turns the UILabel grey while the target sprite's colour is close to black (each RGB
 * channel below 0.01), and uses the label's starting colour otherwise.
 */
using UnityEngine;

[RequireComponent(typeof(UILabel))]
public class GrayTxt : MonoBehaviour
{
    UILabel txt = null;
    public UISprite target = null;
    Color oriColor;

    void Awake()
    {
        txt = GetComponent<UILabel>();
    }

    // Use this for initialization
    void Start()
    {
        oriColor = txt.color;
    }

    // Update is called once per frame
    void Update()
    {
        if (target != null)
        {
            if (target.color.r < 0.01 && target.color.g < 0.01 && target.color.b < 0.01)
            {
                // Luminance weights applied to the starting colour; for example, red (1,0,0)
                // becomes grey 0.299.
                float gray = oriColor.r * 0.299f + oriColor.g * 0.587f + oriColor.b * 0.114f;
                txt.color = new Color(gray, gray, gray);
            }
            else
            {
                txt.color = oriColor;
            }
        }
        else
        {
            txt.color = oriColor;
        }
    }
}
