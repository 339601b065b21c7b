using UnityEngine;

/// <summary>
/// One pooled hit effect on the boss HP bar: SetWidth sizes it to the damage and PlayAnim shows
/// it for showTime seconds, during which it is used and not handed out again.
/// </summary>
public class HitHPEffItem : MonoBehaviour
{
    public UIWidget widget;
    public float showTime = 0.5f;
    [HideInInspector]
    public bool used = false;

    private float timer = 0f;

    public void SetWidth(float width)
    {
        UIWidget w = widget != null ? widget : GetComponent<UIWidget>();
        if (w != null)
        {
            w.width = Mathf.RoundToInt(width);
        }
    }

    public void PlayAnim()
    {
        used = true;
        timer = 0f;
        gameObject.SetActive(true);
    }

    void Update()
    {
        if (!used)
        {
            return;
        }
        timer += Time.deltaTime;
        if (timer >= showTime)
        {
            used = false;
            gameObject.SetActive(false);
        }
    }
}
