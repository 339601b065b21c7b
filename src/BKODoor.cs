/*
 * Drives a breakable door from the DestroyableBuildingCtrl on the same object. Awake hooks
 * OnHPChange into the controller, each HP change refreshes the effect and the door's visibility,
 * and reaching zero HP spawns the door-bomb effect at the door's position. ReSet restores full HP
 * and shows the door again.
 */
using UnityEngine;

public class BKODoor : MonoBehaviour
{
    public GameObject gobjEffNormal;
    private DestroyableBuildingCtrl _ctl;

    void Awake()
    {
        _ctl = GetComponent<DestroyableBuildingCtrl>();
        _ctl.onHPChange = OnHPChange;
    }
    void OnHPChange()
    {
        Refresh();
        if (_ctl.mHPCur <= 0)
        {
            OnDie();
        }
    }
    void OnDie()
    {
        EffectManagerForBattle._Instane.AddEffToPosDelay("tuwei_door_bomb", transform.position, transform.forward, true, 0f);
    }

    public DestroyableBuildingCtrl GetCtl()
    {
        return _ctl;
    }
    public void ReSet()
    {
        _ctl.mHPCur = _ctl.mHPMax;
        Refresh();
    }
   
    internal void Refresh()
    {
        if (_ctl.mHPCur > 0)
        {
            // Example: 20 of 100 HP gives 0.2, so the normal effect is hidden; at 21 HP it shows.
            if ((float)_ctl.mHPCur / _ctl.mHPMax <= 0.2f)
            {
                gobjEffNormal.SetActive(false);
            }
            else
            {
                gobjEffNormal.SetActive(true);
            }
            gameObject.SetActive(true);
        }
        else
        {
            gameObject.SetActive(false);
        }
    }
}
