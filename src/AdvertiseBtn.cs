/*
 * Drives the cooldown overlay for one ad button. While the player's stored remaining time for
 * adversitseType is non-zero, the sprite and label are shown and the collider is off. Each frame
 * that stored value is rewritten as the configured cooldown minus the time counted here. Once the
 * value reaches zero the button becomes clickable again.
 */
using UnityEngine;

public class AdvertiseBtn : MonoBehaviour
{

    float caRaceTime;
    public int adversitseType = 3;
    float cdtime = -1;
    private float time;
    public UISprite cdSp;
    public UILabel cdLabel;
    private bool showCd;
    private int maxnum;
    private BoxCollider boxCollider;

    void Awake()
    {
        if (GameStaticData.getAdverstiseData(adversitseType) != null)
        {
            // Entry 1 of the ad data is used as the cooldown length and entry 0 as the maximum
            // count; without data, cdtime stays at -1.
            cdtime = GameStaticData.getAdverstiseData(adversitseType)[1];
            maxnum = GameStaticData.getAdverstiseData(adversitseType)[0];
        }

        boxCollider = this.gameObject.GetComponent<BoxCollider>();
    }

    public void ShowCd(bool show)
    {
    }

    void Update()
    {
        if (GameProData.Inst().player.me.adDataLeftTime[adversitseType] == 0)
        {
            cdSp.gameObject.SetActive(false);
            cdLabel.gameObject.SetActive(false);
            boxCollider.enabled = true;
            time = 0;
        }
        else
        {
            cdSp.gameObject.SetActive(true);
            cdLabel.gameObject.SetActive(true);
            boxCollider.enabled = false;
            time += Time.deltaTime;
            if (cdtime > time)
            {
                float lefttime = cdtime - time;
                cdLabel.text = GTool.FormatTimeDes((int)lefttime);
                // Truncation makes the stored value reach zero early: with cdtime 60, at 59.5
                // seconds lefttime is 0.5 and is stored as 0, so the next frame unlocks the
                // button.
                GameProData.Inst().player.me.adDataLeftTime[adversitseType] = (int)lefttime;
                cdSp.fillAmount = Mathf.Max(0, lefttime / cdtime);
            }
        }
    }
}
