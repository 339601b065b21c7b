/*
 * Shop trigger zone. While the local player's root object stays inside during a round, it turns on
 * the store button if the zone serves that player's team. Awake sets the serving team name, which
 * stays empty for zone AB and so admits any team; leaving the zone, or the round state reaching
 * TotalEnded, clears the flags.
 */
using UnityEngine;

//购买区域
public class BattleShoppingArea : MonoBehaviour
{

    public enum Team
    {
        A = 0,
        B = 1,
        AB = 2,
    };

    public bool canShopping = false;
    public Team serverTeam;
    public bool playerAtHere = false;
    private GameFightUiManager uiManager;

    [HideInInspector]
    public string serverTeamName = string.Empty;

    void Awake()
    {
        if (serverTeam == Team.AB)
        {
            return;
        }
        if (serverTeam == Team.A)
        {
            serverTeamName = RoomMultiplayerMenuStrs.TeamAName;
        }
        else
        {
            serverTeamName = RoomMultiplayerMenuStrs.TeamBName;
        }
    }

    void Start()
    {
        uiManager = GameObject.FindWithTag("Network").GetComponent<GameFightUiManager>();
    }

	void OnTriggerEnter (Collider other) {
	
	}

    void OnTriggerStay(Collider other)
    {
        // Once all rounds are over, the flags are cleared on every stay frame, whoever is inside.
        if (PhotonTool.roundState == RoundState.TotalEnded)
        {
            playerAtHere = false;
            canShopping = false;
            uiManager.isShowStoerBtn = false;
            return; 
        }

        if (other.transform.root.CompareTag(BattleNormalConst.CtrlerPlayerTag))
        {
            playerAtHere = true;
            // playerAtHere is set even when the team does not match; only canShopping and the
            // button depend on the team name matching the player's custom property.
            if ((serverTeamName == string.Empty) || (serverTeamName == PhotonNetwork.player.customProperties[NormalConstCustom.TeamName] as string))
            {
                canShopping = true;
                uiManager.isShowStoerBtn = true;
            }
        }
    }

    void OnTriggerExit(Collider other)
    {
        if (other.transform.root.CompareTag(BattleNormalConst.CtrlerPlayerTag))
        {
            playerAtHere = false;
            canShopping = false;
            uiManager.isShowStoerBtn = false;
        }
    }

    /// <summary>
    /// In the editor, the object is renamed after its team and the box is drawn in the team color.
    /// </summary>
    void OnDrawGizmos()
    {
        if (serverTeam == Team.AB)
        {
            name = "ShoppingArea_AB";
            Gizmos.color = Color.green;
        }
        else if (serverTeam == Team.A)
        {
            name = "ShoppingArea_A";
            Gizmos.color = Color.red;
        }
        else
        {
            name = "ShoppingArea_B";
            Gizmos.color = Color.blue;
        }

        Gizmos.DrawWireCube(collider.bounds.center, (collider as BoxCollider).size);
    }
}
