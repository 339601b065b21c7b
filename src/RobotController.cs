// The project's controller of a robot player: only held by the fight controller, which marks a player run by a robot.
using UnityEngine;

namespace Combat.Controller
{
    public class RobotController : MonoBehaviour
    {
    }
}
