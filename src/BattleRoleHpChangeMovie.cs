/*
 * Shows a floating HP-change number for an object in the world. startMovie sets the text and
 * color; after that, each Update fades the alpha and lifts the UI label over flyTime seconds,
 * placing it at the object's screen point, and destroys the object once the alpha reaches zero.
 */
using UnityEngine;
using UnityEngine.UI;

//战斗中 角色扣血飘动文字
public class BattleRoleHpChangeMovie : MonoBehaviour
{  
    public GUIStyle useGuiStyle;
    public string theStr = string.Empty;
    public float flyTime = 1.0f;
    public Text text;

    private Color curColor = Color.white;
    private Rect theArea;
    private Vector3 curScreenPosition;
    private float curAlpha = 1.0f;
    private float maxOffY = 1.0f;
    private bool isAtScreen = false;
    private float offY;
    private Transform theTransform;

    void Start()
    {
        theTransform = transform;
        // Font size is 7% of the screen height with a floor of 16, e.g. 1080 pixels gives
        // ceil(75.6) = 76.
        useGuiStyle.fontSize = Mathf.Max(Mathf.CeilToInt(Screen.height * 0.07f), 16);
        maxOffY = Screen.height * 0.2f;
    }

    /// <summary>
    /// Positive values get "+"; zero becomes "-0"; negative values already carry "-" from ToString.
    /// </summary>
    public void startMovie(float vDamage, Color color)
    {
        if (vDamage > 0)
        {
            theStr = "+" + vDamage.ToString();
        }
        else
        {
            theStr = vDamage.ToString();
            if (vDamage == 0)
            {
                theStr = "-" + theStr;
            }
        }
        text.text = theStr;
        curColor = color;
    }

    void Update()
    {
        // offY goes down by maxOffY over flyTime, and since y subtracts it the label rises, e.g.
        // 216 pixels on a 1080-pixel screen.
        offY -= maxOffY * Time.deltaTime / flyTime;

        curAlpha -= Time.deltaTime / flyTime;
        // Clamping to exactly 0 is what lets the equality check below fire.
        curAlpha = Mathf.Max(curAlpha, 0);

        curColor = new Color(curColor.r, curColor.g, curColor.b, curAlpha);

        if (theTransform != null && Camera.main != null && Camera.main.transform != null)
        {
            // Under 90 degrees means the object is in front of the camera; otherwise the label is
            // not moved or recolored.
            float angleWillMath = Vector3.Angle(Camera.main.transform.forward, (theTransform.position - Camera.main.transform.position));

            if (angleWillMath < 90)
            {
                text.color = curColor;
                curScreenPosition = Camera.main.WorldToScreenPoint(theTransform.position);
                // Screen coordinates are shifted so that the screen center becomes the origin.
                float x = curScreenPosition.x - Screen.width / 2;
                float y = curScreenPosition.y - Screen.height / 2 - offY;
                text.rectTransform.localPosition = new Vector3(x, y, 0);
            }
        }

        //透明度为0自动删除
        if (curAlpha == 0)
        {
            Destroy(gameObject);
        }
    }
}
