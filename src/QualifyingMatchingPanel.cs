/*
 * Shows elapsed matching time: the counter resets to zero each time the object is enabled, grows
 * by frame time, and is displayed in whole seconds through Common.GetTimerString.
 */
using UnityEngine;
using CSUI.Core;

public class QualifyingMatchingPanel : MonoBehaviour
{
    private WinQualifyingMatchingPanel _manager;
    private float _marchingTiming;
    public UILabel TimingLbl;

    public void Init(WinQualifyingMatchingPanel manager)
    {
        _manager = manager;
    }

    public void UpdateUI()
    {
    }

    void OnEnable()
    {
        _marchingTiming = 0;
    }

    void Update()
    {
        _marchingTiming += Time.deltaTime;
        TimingLbl.text = Common.GetTimerString((int)_marchingTiming, true);
    }
}
