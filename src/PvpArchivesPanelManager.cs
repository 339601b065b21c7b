/*
 * Runs the content panel for the ranked tab. On Start it initialises the inner PvpArchivesPanel
 * with itself, closes the etiquette panel and hides the etiquette node when the current language
 * is viVn. Invoke_OpenEtiquettePanel opens that panel with SearchCallback, whose body is empty.
 */
using UnityEngine;

public class PvpArchivesPanelManager : PlayerInfoPanelBase
{
    public PvpArchivesPanel pvpPanel;
    public EtiquetteChangePanel panelPrefab;

    public void Start()
    {
         pvpPanel.InitData(this);
         panelPrefab.ClosePanel();
         Transform etiquetteTarns = this.transform.Find("RoleWindow/FightInfo/Root/Data/Data/etiquette");
         if (etiquetteTarns != null && LanguageManager.CurrentLanguage==Language.viVn)
         {
             etiquetteTarns.gameObject.SetActive(false);
         }
    }

    public void Invoke_OpenEtiquettePanel()
    {
        panelPrefab.OpenPanel(SearchCallback);
    }

    public void SearchCallback()
    {

    }
}
