/*
 * Empty class with a parameterless constructor and no state or behaviour.
 */
using UnityEngine;

public class BOTLevelBase{

    public BOTLevelBase()
    {

    }
}
