/*
 * Runs a player-info window built on BaseWin. It finds its tab and close buttons by hierarchy path
 * and routes all their clicks to OnClickButton, which switches on the clicked object's name. Start
 * caches the transform, wires the buttons and then simulates a click on the archives tab, so the
 * archives body is created under BodyGameObject at once. The close button destroys the window and
 * calls onClose.
 */
using UnityEngine;

public class PlayerInfoWinManager : BaseWin
{
    public GameObject perArchivesObjectPrefab;

    GameObject perArchivesObject;

    Transform childParent;

    Transform m_tranform;
    void Start()
    {
        // m_tranform is set before initObject, which resolves every path relative to it.
        m_tranform = transform;
        initObject();

        OnClickButton(getGameObjForEvent(m_tranform, "BottomWindow/TabsGameObject/Grid/archivesToggle"));
    }

    void initObject()
    {
        childParent = getGameObjForEvent(m_tranform, "BodyGameObject").transform;

        GameObject tmpGameObject = getGameObjForEvent(m_tranform, "BottomWindow/TabsGameObject/Grid/archivesToggle");
        UIEventListener.Get(tmpGameObject).onClick = OnClickButton;
        tmpGameObject = getGameObjForEvent(m_tranform, "BottomWindow/TabsGameObject/Grid/RankToggle");
        UIEventListener.Get(tmpGameObject).onClick = OnClickButton;
        tmpGameObject = getGameObjForEvent(m_tranform, "BottomWindow/TabsGameObject/Grid/TalentToggle");
        UIEventListener.Get(tmpGameObject).onClick = OnClickButton;
        tmpGameObject = getGameObjForEvent(m_tranform, "CloseButton");
        UIEventListener.Get(tmpGameObject).onClick = OnClickButton;

    }
    void OnClickButton(GameObject vBtn)
    {
        // Clicks are dispatched by GameObject name, so a button whose name matches no case does
        // nothing.
        switch (vBtn.name)
        {
            case "archivesToggle":
                showPerArchivesObject();
                break;
            case "rankToggle":
                break;
            case "roleToggle":
                break;
            case "CloseButton":
                Destroy(gameObject);
                onClose();
                break;

        }

    }

    void showPerArchivesObject()
    {
        // Only one archives body is created, and later clicks on the tab keep the existing one.
        if (perArchivesObject != null)
        {
            return;
        }
        perArchivesObject = (GameObject)Instantiate(perArchivesObjectPrefab);
        // After parenting, the local position and scale are reset so the instance sits at the
        // origin of BodyGameObject at unit size.
        perArchivesObject.transform.parent = childParent;
        perArchivesObject.transform.localPosition = new Vector3(0, 0, 0);
        perArchivesObject.transform.localScale = new Vector3(1, 1, 1);
    }   

    void CloseAllBodyChild()
    {
        if (perArchivesObject != null)
        {
            Destroy(perArchivesObject);
        }
    }

    void Update()
    {
    }
}
