/*
 * Stores a shoot button type set through SetShootButtonType, alongside the manager passed at
 * construction.
 */
using UnityEngine;

public class FightUISubManager
{
    private GameFightUiManager _ui ;

    public  ShootButtonType _type;

    public FightUISubManager( GameFightUiManager vUi  )
    {
        _ui = vUi;
    }

    public void SetShootButtonType(ShootButtonType vType)
    {
        _type = vType;
    }

}
