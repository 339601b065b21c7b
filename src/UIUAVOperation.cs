/*
 * Hosts the strengthen, advance and special sub-panels for one UAV and switches between them
 * through toggles. Show stores the UAV and makes sure the default strengthen panel is filled in.
 * OnToggleChanged hides the panel open now and refreshes the chosen one with the stored data.
 */
using Broadcast;
using CSUI.Core;
using UnityEngine;
public class UIUAVOperation : MonoBehaviour
{
    [SerializeField] private UIToggle DefaultToggle;
    [SerializeField] private UIUAVStrengthen Strengthen;
    [SerializeField] public UIUAVAdvanced Advanced;
    [SerializeField] public UIUAVSpecial Special;

    private GameObject _CurOpenPanel;
    private CSEquipData _data;

    public CSEquipData Data
    {
        set { _data = value; }
    }

    public UIUAVStrengthen GetStrengthen
    {
        get { return this.Strengthen; }  
    }

    /// <summary>
    /// Setting a toggle that is already on does not fire its change event. So when DefaultToggle is
    /// on already, the strengthen panel is refreshed here directly.
    /// </summary>
    public void Show(CSEquipData data)
    {
        WinUAV.Inst.Info.SetEquipActive(true);
        _data = data;
        gameObject.SetActive(true);

        if (DefaultToggle.value)
        {
            _CurOpenPanel = Strengthen.gameObject;
            Strengthen.Refresh(_data);
        }
        DefaultToggle.value = true;
		BroadcastMsg.Instance.Broadcast(GUIDE_MSG.GUIDE_PART_END.ToString());
    }

    public void Hide()
    {
        WinUAV.Inst.Info.SetEquipActive(false);
        gameObject.SetActive(false);
    }

    /// <summary>
    /// Each toggle's name must parse as 0, 1 or 2. Any other number leaves no panel open.
    /// </summary>
    public void OnToggleChanged()
    {
        UIToggle toggle = UIToggle.current;

        if (toggle.value)
        {
            if (_CurOpenPanel != null)
            {
                _CurOpenPanel.SetActive(false);
            }
            int index = int.Parse(toggle.name);
            
            switch (index)
            {
                case 0:
                    _CurOpenPanel = Strengthen.gameObject;
                    Strengthen.Refresh(_data);
                    break;
                case 1:
                    _CurOpenPanel = Advanced.gameObject;
                    Advanced.Refresh(_data);
                    break;
                case 2:
                    _CurOpenPanel = Special.gameObject;
                    Special.Refresh(_data);
                    break;
                default: break;
            }
        }
    }
}
