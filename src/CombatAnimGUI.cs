/*
 * Gives on-screen debug buttons to combine the assigned person and weapon skins through SkinTool,
 * to rebind the assigned Animator, and to undo the weapon skin.
 */
using UnityEngine;

public class CombatAnimGUI : MonoBehaviour
{ 

    public Animator animtor;

    public Combat.SkinMgr.Model.CombatSkinWpon wpon;

    public Combat.SkinMgr.Model.CombatSkinPerson person;
    
    void Awake()
    {


    }

    void OnGUI()
    {
        if (GUILayout.Button(" CombatAnimGUI "))
        {
            Combat.SkinTool.CombineFirstModel(person,wpon);
        }


        if (GUILayout.Button("FightController animtor"))
        {
            if (animtor != null)
            { 
                // Rebind makes the Animator re-resolve its bindings after the skin hierarchy has
                // changed.
                animtor.Rebind(); 
            }
        }
        if (GUILayout.Button("FightController animtor Undo"))
        {                
            // Requires wpon to be assigned, since there is no null check before Undo.
            wpon.Undo(); 
        }
    }   

    public void Encoding()
    {

    }
 
}
