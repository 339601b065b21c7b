/*
 * Each frame turns this object to face CombatTool.first, then zeroes the x and z Euler angles so
 * it rotates only about the vertical axis.
 */
using UnityEngine;
using Combat;

public class TarMPlayer : MonoBehaviour
{

    private Transform thisTF;
    public TarMPlayer()
    {

    }
    void Awake()
    {
        thisTF = transform;
    }
    void Update()
    {
        if (CombatTool.first != null && CombatTool.first.transform != null)
        {

            thisTF.LookAt(CombatTool.first.transform);
            Vector3 angels = thisTF.eulerAngles;
            angels.x = 0;
            angels.z = 0;
            thisTF.eulerAngles = angels;
        }
    }

}
