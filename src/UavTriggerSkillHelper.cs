/*
 * Declares an empty helper class with no members.
 */
using UnityEngine;
using Fighting;
using Combat.Controller;

public class UavTriggerSkillHelper {

}
