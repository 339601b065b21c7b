/*
 * Store window that runs its StorePanel's Init when the window wakes.
 */
using UnityEngine;

public class WinStoreManager : BaseWin 
{
    public StorePanel StorePanel;

    void Awake()
    {
        StorePanel.Init();
    }
}
