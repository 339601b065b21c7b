/*
 * Draws blips on a radar sprite for players from the local player's team list. Start finds every
 * object tagged "RadioPoint" and hides it. Each LateUpdate skips dead entries and the local
 * player, and gives each remaining player the next non-null point. DrawBlip then places that point
 * by the player's distance and bearing, relative to the local player's position and facing. Points
 * not used in that frame are hidden, so the number of tagged points limits how many blips can
 * show.
 */
using UnityEngine;
using System.Collections.Generic;
using Fighting;

public class BattleRadio : MonoBehaviour
{
    /// <summary>
    /// World distance that maps to the radar's edge; DrawBlip hides any target farther away than
    /// this.
    /// </summary>
    const float MAX_DISTANCE = 60;

    Rect radarBackgroundRect;
    private List<Vector3> friendsPts;
    private List<FightPlayerData> playerList;
    float distanceToTarget;
    FightPlayerData selfInfo;

    GameObject[] radioShowList;

    void Start()
    {
        radioShowList = GameObject.FindGameObjectsWithTag("RadioPoint");
        for (int i = 0; i < radioShowList.Length; i++)
        {
            radioShowList[i].gameObject.SetActive(false);
        }

        UISprite radarTexture = transform.GetComponent<UISprite>();
        // DrawBlip reads only the width, and uses it to scale both axes.
        radarBackgroundRect.height = radarTexture.height;
        radarBackgroundRect.width = radarTexture.width;

        playerList = new List<FightPlayerData>();
    }
    private FightTeam getSelfTeam
    {
        get
        {
            int id = getSelfID;
            return FightPlayerDataManager.Inst.GetPlayerTeam(id);
        }
    }
    private int getSelfID
    {
        get { return PhotonNetwork.player.ID; }
    }
    private void LateUpdate()
    {
        // Skips the update while time runs below half speed, and before Start has created the
        // list.
        if (Time.timeScale < 0.5f || playerList == null)
        {
            return;
        }
        FightPlayerDataManager.Inst.GetPlayerList(ref playerList, getSelfTeam, true, false, false, false);
        selfInfo = FightPlayerDataManager.Inst.GetPlayer(getSelfID);

        int j = 0, k = 0;
        if (selfInfo != null)
        {
            // k counts the points used so far, so the loop also stops once every point is taken.
            for (int i = 0; i < playerList.Count && k < radioShowList.Length; i++)
            {
                if (playerList[i].isDead) continue;
                if (getSelfID == playerList[i].ownerID)
                {
                    continue;
                }
                // Skips null slots in the point array.
                while (k < radioShowList.Length && radioShowList[k] == null)
                {
                    k++;
                }
                if (k >= radioShowList.Length)
                {
                    break;
                }

                radioShowList[k].gameObject.SetActive(true);
                DrawBlip(selfInfo.position, playerList[i].position, radioShowList[k]);
                k++;
            }
        }

        // Hides every point from k onward, so points not used in this frame do not keep an old
        // position.
        for (j = k; j < radioShowList.Length; j++)
        {
            if (radioShowList[j] == null) continue;
            radioShowList[j].gameObject.SetActive(false);
        }
    }
    void DrawBlip(Vector3 playerPos, Vector3 targetPos, GameObject radioTransform)
    {
        distanceToTarget = Vector3.Distance(targetPos, playerPos);
        if (distanceToTarget > MAX_DISTANCE)
        {
            radioTransform.SetActive(false);
            return;
        }

        //------ 算角度
        float distanceX = targetPos.x - playerPos.x;
        float distanceZ = targetPos.z - playerPos.z;
        float rotationY = Mathf.Atan2(distanceX, distanceZ) * Mathf.Rad2Deg;

        //---算方向
        float playerEulerAngelsY = selfInfo.eulerAnglesY;
        // Example: a target 30 units along +Z, with the player facing 0, gives rotationY 0, angle
        // -90 and t 0.5. So tx is 0 and ty becomes a quarter of the width, which places the blip
        // above the centre.
        float angle = rotationY - playerEulerAngelsY - 90;
        float t = distanceToTarget / MAX_DISTANCE;

        float radius = angle * Mathf.Deg2Rad;

        float tx = t * Mathf.Cos(radius);
        float ty = t * Mathf.Sin(radius);
        tx *= radarBackgroundRect.width / 2;
        ty *= -radarBackgroundRect.width / 2;
        Vector3 pos2DTarget = new Vector3(tx, ty, 0);
        radioTransform.transform.localPosition = pos2DTarget;
    }
}
