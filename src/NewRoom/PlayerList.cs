// The project's list of the players' objects in a battle room (missing from src/; not DataFightPlayerList, which keeps data by id).
using UnityEngine;
using System.Collections.Generic;

namespace NewRoom
{
    public class PlayerList : List<GameObject>
    {
    }
}
