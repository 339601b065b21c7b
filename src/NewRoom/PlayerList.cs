// The project's list of the players' objects in a battle room (not DataFightPlayerList, which keeps data by id).
using UnityEngine;
using System.Collections.Generic;

namespace NewRoom
{
    public class PlayerList : List<GameObject>
    {
    }
}
