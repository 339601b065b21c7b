/*
 * Turns a game-mode key into a new combat mode instance. A null key falls back to the last room's
 * gameMode, and the resolved key is saved as GameProData.LastGameMode when that data exists.
 * Several keys share one mode class; for example, "Ath", "Sath", "Wl", "GAth", "Quat" and "Tquat"
 * all build CombatModeAth, and seven keys build CombatModeTRB.
 */
using System.Collections.Generic;
using UnityEngine;

namespace Combat.Game
{
    public class CombatModeFactory
    {
        static Dictionary<string, int> zt = null;

        /// <summary>
        /// Returns null for any key not listed below, and for "Guide" outside the advanced guide
        /// scene, so callers must handle a null mode. Matching is a case-sensitive string switch,
        /// so "ath" does not match "Ath".
        /// </summary>
        public static CombatMode Select(string vGameMode)
        {
            CombatMode gm = null;
            if (vGameMode == null)
            {
                // The null key is resolved before LastGameMode is written, so the stored value is
                // the key the switch actually uses.
                vGameMode = PhotonTool.lastRoomData.gameMode;
            }

            if (GameProData.Inst() != null)
            {
                GameProData.Inst().LastGameMode = vGameMode;
            }

            switch (vGameMode)
            {
                case "Foot":
                    gm = new CombatModeFootball();
                    break;
                case "Ath":
                case "Sath":
                case "Wl":
                case "GAth":
                case "Quat":
                case "Tquat":
                    gm = new CombatModeAth();
                    break;
                case "Athuav":
                case "Tthuav":
                case "Pvpuav":
                    gm = new CombatModeUAVBase();
                    break;
                // "Thuav" and "That" both build CombatModePerTeam, while the other uav keys above
                // build CombatModeUAVBase.
                case "Thuav":
                    gm = new CombatModePerTeam();
                    break;
                case "Bighead"://大头之乱
                    gm = new CombatModeBigHead();
                    break;
                case "Occ"://巅峰之战
                case "Socc":
                    gm = new CombatModeOccupy();
                    break;
                case "That":
                    gm = new CombatModePerTeam();
                    break;
                case "Sn":
                    gm = new CombatModeAthSn();
                    break;
                case "Sa":
                    gm = new CombatModeAthSa();
                    break;
                case "Gr":
                    gm = new CombatModeAthGr();
                    break;
                case "Pis":
                    gm = new CombatModeAthPis();
                    break;
                case "Inf":
                    gm = new CombatModeInf();
                    break;
                case "Vinf":
                    gm = new CombatModeVInf();
                    break;
                case "Bot":
                case "AthS":
                    gm = new CombatModeBOT();
                    break;
                case "Qua":
                case "Tqua":
                case "Gtrb":
                case "Trb":
                case "Trb5v5":
                case "Ttrb":
                case "Gost":
                    gm = new CombatModeTRB();
                    break;
                case "Gun":
                    gm = new CombatModeGun();
                    break;
                case "Gunking":
                    gm = new CombatModeGunking();
                    break;
                case "GkS":
                    gm = new CombatModeGunKing_S();
                    break;
                case "Person":
                case "Path":
                    gm = new CombatModePerson();
                    break;
                case "PersonS":
                    gm = new CombatModePersonKill_S();
                    break;
                case "Guide":
                    // Builds a mode only in the advanced guide scene; otherwise gm stays null and
                    // Select returns null.
                    if (GuideManager.Inst.IsAdvancedGuideScene())
                    {
                        gm = new CombatModeGuide();
                    }
                    break;
                case "Pve":
                    gm = new CombatModePve();
                    break;
                case "Mpe":
                    gm = new CombatModeRaid();
                    break;
                case "Moba":
                    gm = new CombatModeRaidMoba();
                    break;
                case "ArkNew":
                    gm = new CombatModeRaidTri3();
                    break;
                case "Anni":
                    gm = new CombatModeAnni();
                    break;
                case "Ganni":
                    gm = new CombatModeGanni();
                    break;
                case "Bko":
                    gm = new CombatModeBKO();   
                    break;
            }

            return gm;
        }
    }
}
