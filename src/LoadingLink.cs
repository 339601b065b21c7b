/*
 * Shows a simulated loading percentage that rises by 10% per second of game time and stops at
 * 100%. For example, after 3.7 seconds it shows 37%.
 */
using UnityEngine;

public class LoadingLink : MonoBehaviour
{
    public UILabel ProgressLabel;

    private float TempProgress;
    private int CurStrIndex;

    void Update()
    {
        TempProgress += 0.1f * Time.deltaTime;
        if (TempProgress >= 1f)
        {
            TempProgress = 1f;
        }
        ProgressLabel.text = ((int)(TempProgress * 100f)).ToString()+"%";
    }
}
