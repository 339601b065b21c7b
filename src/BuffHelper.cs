/*
 * The Instance getter makes a new BuffHelper on every read, and CheckCanAttack has an empty body.
 */
using UnityEngine;

public class BuffHelper
{
    private BuffHelper _instance;
    public BuffHelper Instance
    {
        get {
            _instance = new BuffHelper();
            return _instance;
        }
    }

    public void CheckCanAttack(int targetId)
    {
       
    }
}
