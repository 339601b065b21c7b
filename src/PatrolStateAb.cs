/*
 * Declares an empty generic class with type parameters T and U and no members.
 */
using UnityEngine;

public class PatrolstateAb<T,U>
{
}
