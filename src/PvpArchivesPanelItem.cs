/*
 * Shows one season tab. InitItem labels index 0 as the current season and counts later tabs down
 * from NameIndex. A click highlights the tab through the panel and sends a fight-info request for
 * the tab's index.
 */
using UnityEngine;

public class PvpArchivesPanelItem : MonoBehaviour {
    private PvpArchivesPanel _manager;
    public int Id;
    public UILabel NameLab;

    public void InitItem(PvpArchivesPanel manager, int Index, int NameIndex)
    {
        _manager = manager;
        Id = Index;
        if (Index == 0)
        {
            NameLab.text = LanguageManager.GetText(LanguageKey.WINPERINFO_CURR_PHASE);
        }
        else
        {
            // With three seasons, tab 1 shows number 3 - 1 = 2 and tab 2 shows number 1 in the
            // phase format.
            NameLab.text = string.Format(LanguageManager.GetText(LanguageKey.WINPERINFO_PHASE_NUM), NameIndex - Index);
        }
    }

    public void InvokeSelectTab()
    {
        _manager.ChangeLab(Id);
        new NetSendPlayerQualifyingFightInfo(Id);
    }
}
