/*
 * Manages the auto-fire toggle. Init subscribes to targeting-system changes and refreshes at once,
 * and RefreshPartAutoFire decides per game mode whether the toggle appears. BtnClick flips
 * ProxyPlayer.Instance.AutoFire and broadcasts FT_SKADA_BTN_INIT so listeners such as BtnGrenade
 * refresh. SetValue redraws the toggle from that shared flag.
 */
using System;
using UnityEngine;

namespace UIFight.Part
{
    [Serializable]
    public class PartAutoFire
    {
        public GameObject Root;
        public UISprite BtnBg;
        public UISprite BtnSprite;
        public UISprite HighLightSprite;
        public UILabel Label;
        public GameObject Effect;

        public void Init()
        {
            EventNotify.Add((ushort)NotifyID.ON_TARGETING_SYSTEM_CHANGE, RefreshPartAutoFire);
            RefreshPartAutoFire();
        }

        void OnDestroy()
        {
            EventNotify.Release((ushort)NotifyID.ON_TARGETING_SYSTEM_CHANGE, RefreshPartAutoFire);
        }

        private void RefreshPartAutoFire()
        {
            // A destroyed or unassigned Root makes this handler unsubscribe itself, so stale UI
            // stops receiving notifications.
            if (Root == null)
            {
                EventNotify.Release((ushort)NotifyID.ON_TARGETING_SYSTEM_CHANGE, RefreshPartAutoFire);
                return;
            }
            // In these modes, and in "Gost" only for team B, the toggle appears and auto fire is
            // switched on at every refresh. Elsewhere the toggle is hidden and the flag keeps its
            // value.
            if (PhotonTool.IsInSingleMission()
                || PhotonTool.lastRoomData.gameMode == "Sa"
                || PhotonTool.lastRoomData.gameMode == "Mpe"
                || PhotonTool.lastRoomData.gameMode == "Occ"
                || PhotonTool.lastRoomData.gameMode == "Gtrb"
                || PhotonTool.lastRoomData.gameMode == "Foot"
                || PhotonTool.lastRoomData.gameMode == "GAth"
                || PhotonTool.lastRoomData.gameMode == "Moba"
                || PhotonTool.lastRoomData.gameMode == "ArkNew"
                || (PhotonTool.lastRoomData.gameMode == "Gost" && PhotonTool.round.selfTeam == FightTeam.TeamB))
            {
                Root.SetActive(true);
                Effect.SetActive(false);
                ProxyPlayer.Instance.AutoFire = true;
            }
            else
            {
                Root.SetActive(false);
            }
            SetValue();
        }

        public void HideEffect()
        {
            if (Effect.activeSelf)
            {
                Effect.SetActive(false);
            }
        }

        /// <summary>
        /// The flag flips before the broadcast, so listeners read the new value.
        /// </summary>
        public void BtnClick(GameObject go)
        {
            HideEffect();
            ProxyPlayer.Instance.AutoFire = !ProxyPlayer.Instance.AutoFire;
            EventNotify.Broadcastmsg((ushort)NotifyID.FT_SKADA_BTN_INIT);
            SetValue();
        }

        private void SetValue()
        {
            // When on, the highlight sits at the origin and the knob at x = -12. When off, the
            // highlight is parked at x = 10000 and the knob sits at x = 12, with y and z kept.
            if (ProxyPlayer.Instance.AutoFire)
            {
                HighLightSprite.transform.localPosition = new Vector3(0f, 0f, 0f);
                Label.text = LanguageManager.GetText(LanguageKey.PARTAUTOFIRE_0);
                BtnSprite.transform.localPosition = new Vector3(-12, BtnSprite.transform.localPosition.y, BtnSprite.transform.localPosition.z);
            }
            else
            {
                HighLightSprite.transform.localPosition = new Vector3(10000f, 0f, 0f);
                Label.text = LanguageManager.GetText(LanguageKey.PARTAUTOFIRE_1);
                BtnSprite.transform.localPosition = new Vector3(12, BtnSprite.transform.localPosition.y, BtnSprite.transform.localPosition.z);
            }
        }

    }
}
