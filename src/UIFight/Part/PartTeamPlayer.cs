/*
 * Shows each team's total and living player counts as sprite strips 11 pixels per player, with up
 * to 8 players on the upper strip and the rest on the lower one. SetData draws totals with the
 * background sprites and living counts with the foreground sprites, using the same layout rule.
 * EditorAutoGetAtt looks up a team's four sprites by child name only when that team's upper sprite
 * is unassigned.
 */
using UnityEngine;

namespace UIFight.Part
{
    [System.Serializable]
    public class PartTeamPlayer : PartBase
    {
        const int LineMax = 8;
        const int ElemWidth = 11;

        public GameObject croot;
        public UISprite teamAup;
        public UISprite teamAdown;
        public UISprite teamAupBg;
        public UISprite teamAdownBg;

        public UISprite teamBup;
        public UISprite teamBdown;
        public UISprite teamBupBg;
        public UISprite teamBdownBg;
        
        public PartTeamPlayer()
        {
        }

        public void EditorAutoGetAtt(Transform root)
        {
            if (null == teamAup)
            {
                Transform froot = null;
                froot = root.FindChild("FightProgress/TeamPerson/TeamAPerson");
                teamAup = froot.FindChild("teamAup").GetComponent<UISprite>();
                teamAdown = froot.FindChild("teamAdown").GetComponent<UISprite>();
                teamAupBg = froot.FindChild("teamAupBg").GetComponent<UISprite>();
                teamAdownBg = froot.FindChild("teamAdownBg").GetComponent<UISprite>();
            }

            if (null == teamBup)
            {
                Transform froot = null;
                froot = root.FindChild("FightProgress/TeamPerson/TeamBPerson");
                teamBup = froot.FindChild("teamBup").GetComponent<UISprite>();
                teamBdown = froot.FindChild("teamBdown").GetComponent<UISprite>();
                teamBupBg = froot.FindChild("teamBupBg").GetComponent<UISprite>();
                teamBdownBg = froot.FindChild("teamBdownBg").GetComponent<UISprite>();
            }
        }


        public void Init()
        {
            
        }

        public void SetData(int aNum, int aNumLive, int bNum, int bNumLive)
        {
            SetTeamPlayerShow(aNum, this.teamAupBg, this.teamAdownBg);
            SetTeamPlayerShow(aNumLive, this.teamAup, this.teamAdown);

            SetTeamPlayerShow(bNum, this.teamBupBg, this.teamBdownBg);
            SetTeamPlayerShow(bNumLive, this.teamBup, this.teamBdown);
        }

        void SetTeamPlayerShow(int num, UISprite up, UISprite dow)
        {
            // A team missing either sprite of a pair is skipped silently.
            if (null == up || null == dow)
            {
                return;
            }
            // Middle is zero for counts 0 to 7, which fit on the upper strip alone; 8 or more fill
            // the upper strip and spill the remainder onto the lower one.
            int Middle = num / 8;

            if (Middle == 0)
            {
                if (up.enabled != (num == 0 ? false : true))
                {
                    up.enabled = !up.enabled;
                }
                // For example 5 players give an upper width of 55 with the lower strip hidden, and
                // 0 disables the upper strip.
                up.width = num * 11;

                if (dow.enabled)
                {
                    dow.enabled = false;
                }
            }
            else
            {
                if (up.enabled != (num == 0 ? false : true))
                {
                    up.enabled = !up.enabled;
                }
                up.width = 8 * 11;

                // For example 11 players give an upper width of 88 and a lower width of 33;
                // exactly 8 hides the lower strip, and counts above 16 just widen it past 8 units.
                bool Isshow = ((num - 8) == 0 ? false : true);
                if (Isshow != dow.enabled)
                {
                    dow.enabled = Isshow;
                }
                dow.width = (num - 8) * 11;

            }
        }
    }
}
