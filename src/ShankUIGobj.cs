using UnityEngine;

/// <summary>
/// Makes a UI widget blink: while blinking it is shown for showDur seconds, then hidden for
/// hideDur seconds, and so on. When the blinking stops the widget stays shown if stayShow is set,
/// else it is hidden. Showing and hiding set the widget's alpha, so the object stays active.
/// </summary>
public class ShankUIGobj : MonoBehaviour
{
    public bool stayShow = true;
    public float showDur = 0.5f;
    public float hideDur = 0.5f;

    private bool blinking = false;
    private bool shown = true;
    private float timer = 0f;

    public bool IsBlinking
    {
        get { return blinking; }
    }

    public void StartBlink()
    {
        blinking = true;
        timer = 0f;
        SetShown(true);
    }

    public void StopBlink()
    {
        blinking = false;
        timer = 0f;
        SetShown(stayShow);
    }

    void Update()
    {
        if (!blinking)
        {
            return;
        }
        timer += Time.deltaTime;
        float dur = shown ? showDur : hideDur;
        if (timer >= dur)
        {
            timer -= dur;
            SetShown(!shown);
        }
    }

    private void SetShown(bool show)
    {
        shown = show;
        UIWidget widget = GetComponent<UIWidget>();
        if (widget != null)
        {
            widget.alpha = show ? 1f : 0f;
        }
    }
}
