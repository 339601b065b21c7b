/*
 * Animates a localized matching label by cycling it through the text with zero to four trailing
 * dots, advancing one step every half second.
 */
using UnityEngine;
using System.Collections.Generic;
public class FxLblPlay : MonoBehaviour {
    public UILabel Label;
    List<string> LabelDisplays = new List<string>();
    float Interval;
    public float _timing = 0f;
    public int _nextIndex = 0;
    
    void Start()
    {
        LabelDisplays.Clear();
        Interval = 0.5f;
        string str = LanguageManager.GetText("WINMATCH_MATCHING_STR");
        string lastStr = string.Empty;
        // Builds five strings: the text alone, then the text with one, two, three and four dots.
        for (int i = 0;i < 5; i++)
        {
            LabelDisplays.Add(str + lastStr);
            lastStr += ".";
        }
    }

    void Update()
    {
        _timing += Time.deltaTime;
        if (_timing >= Interval)
        {
            TriggerNextLbl();
        }
    }

    public void TriggerNextLbl()
    {
        if (LabelDisplays != null)
        {
            if (_nextIndex < LabelDisplays.Count)
            {
                Label.text = LabelDisplays[_nextIndex];
            }
        }     
        _nextIndex++;

        if (LabelDisplays.Count != 0)
        {
            _nextIndex %= LabelDisplays.Count;
        }
        else
        {
            _nextIndex = 0;
        }
            

        _timing = 0;
    }

    /// <summary>
    /// OnEnable runs before Start on the first enable, so the list is still empty then;
    /// TriggerNextLbl leaves the label unchanged and wraps the index back to 0.
    /// </summary>
    void OnEnable()
    {
        Reset();
        TriggerNextLbl();
    }

    public void Reset()
    {
        _nextIndex = 0;
        _timing = 0;
    }
}
