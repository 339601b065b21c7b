/*
 * Holds only an empty constructor; it defines no comparison members.
 */
using UnityEngine;

public class StoreComparison
{   

    public StoreComparison()
    {
        
    }

}
