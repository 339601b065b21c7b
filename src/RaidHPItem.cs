// The project's hit-point bar over a raid monster: shows the damage of each hit.
using UnityEngine;

public class RaidHPItem : MonoBehaviour
{
    public UILabel hitLabel;
    public float showTime = 1f;

    private float _hideAt;

    /// <summary>
    /// Shows the damage on the bar's label for showTime seconds.
    /// </summary>
    public void ShowHitEff(int damage)
    {
        if (hitLabel == null)
        {
            return;
        }
        hitLabel.text = "-" + damage;
        hitLabel.gameObject.SetActive(true);
        _hideAt = Time.time + showTime;
    }

    void Update()
    {
        if (hitLabel != null && hitLabel.gameObject.activeSelf && Time.time >= _hideAt)
        {
            hitLabel.gameObject.SetActive(false);
        }
    }
}
