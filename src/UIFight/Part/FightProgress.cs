/*
 * Fills the round, team score and round-time labels of the fight progress panel. SetData and
 * SetTime split the time string at ':' into two labels, and SetData also broadcasts the player ACE
 * rank while the first part is below 1000. EditorAutoGetAtt fills any unassigned label references
 * by looking up fixed child paths under the given root.
 */
using UnityEngine;
using Combat;
using Combat.Game;

namespace UIFight.Part
{
    [System.Serializable]
    public class FightProgress : PartBase
    {
        public GameObject croot;
        public UILabel lRound;
        public UILabel lTime;
        public UILabel lTimeByMin1;
        public UILabel lTimeByMin2;
        public UILabel lTeamA;
        public UILabel lTeamB;

        public FightProgress()
        {
        }

        public void Init()
        {
            
        }

        public void SetData(string Round, int teama, int teamb, string time)
        {
            // Without the panel root nothing is updated, including the time labels and the rank
            // broadcast.
            if (null == croot)
            {
                return;
            }

            if (null != Round)
            {
                lRound.text = Round;
            }

            // The time must contain ':' with an integer before it, e.g. "12:30" gives "12" and
            // "30". Without a ':' s[1] throws, and a non-number before it makes int.Parse throw.
            string[] s = time.Split(':');
            lTimeByMin1.text = s[0] + "";
            lTimeByMin2.text = s[1] + "";
            if (int.Parse(s[0]) < 1000)
            {
                // The current combat mode must be a CombatModeAth here, or the cast throws.
                EventNotify.Broadcastmsg((ushort)MessageID.PlayerACERank, ((CombatModeAth)CombatManager.Inst.mode).GetPlayerACERank());
            }

            if (null != lTeamA)
            {
                lTeamA.text = teama + "";
            }
            if (null != lTeamB)
            {
                lTeamB.text = teamb + "";
            }
        }

        public void EditorAutoGetAtt(Transform root)
        {
            Transform froot = null;
            froot = root.FindChild("FightProgress/RoundInfo");

            if (null == lRound)
            {
                lRound = froot.FindChild("Label-Round").GetComponent<UILabel>();
            }
            if (null == lTime)
            {
                lTime = froot.FindChild("Label-RoundTime").GetComponent<UILabel>();
            }

            if (null == lTeamA)
            {
                lTeamA = froot.FindChild("Label-TeamA").GetComponent<UILabel>();
            }

            if (null == lTeamB)
            {
                lTeamB = froot.FindChild("Label-TeamB").GetComponent<UILabel>();
            }

            if (null == lTimeByMin1)
            {
                lTimeByMin1 = froot.FindChild("Label-RoundTime1").GetComponent<UILabel>();
            }
            if (null == lTimeByMin2)
            {
                lTimeByMin2 = froot.FindChild("Label-RoundTime2").GetComponent<UILabel>();
            }
        }
        public void SetTime(string time)
        {
            string[] s = time.Split(':');
            lTimeByMin1.text = s[0] + "";
            lTimeByMin2.text = s[1] + "";
        }
    }
}
