/*
 * Debug buttons for the local Photon player's FightController. One drops the weapon whose SID that
 * player's weapon cache holds as current, and the other picks up weapon 1.
 */
using Combat.Data;
using Combat.Controller;
using UnityEngine;
 

public class CombatModeTest : MonoBehaviour
{

    void OnGUI()
    {
        if (GUILayout.Button("Drop Wpon"))
        {
            PlayerWponCache cache = PlayerWponManager.Inst.Get(PhotonNetwork.player);
            get().current.ThrowdownWpon( cache  .curWponSID);            
        }
        if (GUILayout.Button("Pickup Wpon"))
        {
            get().current.PickupWpon(1);
        }
    }

    FightController get()
    {
        // The as cast yields null when the player's controller is not a FightController.
        return BasicController.Get(PhotonNetwork.player) as FightController;
    }

}
