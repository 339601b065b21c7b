/*
 * Implements IWinPanel with all four methods left empty.
 */
using UnityEngine;

public class WinQualifyingWait : MonoBehaviour, IWinPanel {

    public void InitPanel()
    {

    }

    public void OpenPanel()
    {
    }

    public void ClosePanel()
    {
    }

    public void UpdateData()
    {
    }
}
