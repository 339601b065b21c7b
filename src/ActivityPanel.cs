/*
 * Hosts one activity's content. Init asks the manager to build a content panel for the data and
 * attaches it under ContentPanel, and OpenPanel and ClosePanel show or hide the host together with
 * that content.
 */
using UnityEngine;

public class ActivityPanel : MonoBehaviour
{
    public GameObject ContentPanel;

    public DataActivity Data { get { return _data; } }

    private DataActivity _data;
    ManagerExcitingActivities _manager;
    public void Init(DataActivity data, ManagerExcitingActivities manager)
    {
        _data = data;
        _manager = manager;
        ActivityPanelBase panel = _manager.CreateActivityContent(data);
        // With no content built, ContentPanel is left as it was.
        if (panel == null)
        {
            return;
        }
        ContentPanel.gameObject.SetActive(true);
        panel.transform.parent = ContentPanel.transform;
        // Setting transform.parent keeps the world transform, so local position and scale are
        // reset to put the content at the container's origin at unit size.
        panel.transform.localPosition = Vector3.zero;
        panel.transform.localScale = Vector3.one;
    }


    public void OpenPanel()
    {
        gameObject.SetActive(true);
        ContentPanel.SetActive(true);
    }

    public void ClosePanel()
    {
        ContentPanel.SetActive(false);
        gameObject.SetActive(false);
    }

}
