/*
 * Shows team A's and team B's numbers from PhotonTool.round in two labels, each skipped when it is
 * null. Refresh goes through the virtual SetTeam, so subclasses can change it. The two sprite
 * fields are not serialized, so code must set both before SetTeamSpr, which uses them without
 * checks.
 */
using UnityEngine;

namespace UIFight.Part
{
    [System.Serializable]
    public class PartFightVS
    {
        public UILabel aTeamNum;
        public UILabel bTeamNum;

        [System.NonSerialized]
        public UISprite aTeamSpr;

        [System.NonSerialized]
        public UISprite bTeamSpr;

        public virtual void Refresh()
        {
            SetTeam();
        }


        protected virtual void SetTeam()
        {
            if (aTeamNum != null)
            {
                aTeamNum.text = PhotonTool.round.aTeamNum.ToString();
            }

            if (bTeamNum != null)
            {
                bTeamNum.text = PhotonTool.round.bTeamNum.ToString();
            }
        }

        protected void SetTeamSpr(string sprA, string sprB)
        {
            aTeamSpr.spriteName = sprA;
            bTeamSpr.spriteName = sprB;
        }
    }
}
