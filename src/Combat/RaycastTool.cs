/*
 * Holds one static default RaycastHit field named NULL and nothing else.
 */
using UnityEngine;

namespace Combat
{
    public class RaycastTool
    {

        static RaycastHit NULL;


    }
}
