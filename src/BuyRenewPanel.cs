/*
 * Shows or hides the Renewxufei object on the shop renewal button panel.
 */
using UnityEngine;
using CSUI.Core;

// <summary>
// 商店续费界面按钮数据控制面板
// </summary>
public class BuyRenewPanel : MonoBehaviour
{
    public GameObject Renewxufei;

    public void ShowRenewxufeiLogo(bool isShow)
    {
        Renewxufei.SetActive(isShow);
    }
}
