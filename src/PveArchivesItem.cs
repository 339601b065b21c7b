/*
 * One PVE record row. UpdateUI writes the same given string into all five of its labels.
 */
using UnityEngine;

public class PveArchivesItem : MonoBehaviour {
    public UILabel ModeLab;
    public UILabel TimesLab;
    public UILabel TimerLab;
    public UILabel HightScore;
    public UILabel StartScore;
    public void UpdateUI(string str)
    {
        ModeLab.text = str;
        TimesLab.text = str;
        TimerLab.text = str;
        HightScore.text = str;
        StartScore.text = str;
    }
}
