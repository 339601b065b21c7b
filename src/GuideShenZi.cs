/*
 * Keeps the assigned shenzi object hidden from Awake until ShowShenZi activates it; HideShenZi
 * hides it again.
 */
using UnityEngine;

public class GuideShenZi : MonoBehaviour
{
    public GameObject shenzi;

    void Awake()
    {
        shenzi.SetActive(false);
    }

    public void ShowShenZi()
    {
        shenzi.SetActive(true);
    }

    public void HideShenZi()
    {
        shenzi.SetActive(false);
    }
}
