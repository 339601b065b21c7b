/*
 * Declares an empty class in the Combat namespace, with no members or behaviour.
 */
namespace Combat
{
    public class CombatClassModel
    {

    }
}
