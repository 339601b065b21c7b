/*
 * Finds the fight HUD's report button, wires its click to open the fight result, and shows it only
 * outside a fixed set of game modes and outside the advanced guide scene.
 */
using UnityEngine;



namespace UIFight.Part
{
    public class PartReport : PartBase
    {
        public GameObject root;

        public PartReport()
            : base()
        {
        }

        public void Init(Transform parent, UIEventListener.VoidDelegate callback)
        {
            if (root == null)
            {
                // The search uses the child path 'Part-Report'. If it is missing, Init returns
                // before any wiring or visibility change, so root stays null and the next call
                // searches again.
                Transform reportTr = parent.FindChild("Part-Report");
                if (reportTr == null)
                {
                    return;
                }
                root = reportTr.gameObject;
            }

            if (root == null)
            {
                return;
            }

            // The button's own handler is attached only when no callback is passed; a passed
            // callback is not attached anywhere.
            if (callback == null)
            {
                UIEventListener.Get(root).onClick = this.BtnClickCallback;
            }
            root.SetActive(false);

            string gameMode = PhotonTool.lastRoomData.gameMode;
            // The comparison is exact and case-sensitive. For example, "Moba" keeps the button
            // hidden, but "moba" shows it.
            if (gameMode == "Mpe" || gameMode == "Moba" || gameMode == "ArkNew" || gameMode == "Bot" || gameMode == "Guide" || gameMode == "GkS" || gameMode == "PersonS" || gameMode == "AthS")
            {
                root.SetActive(false);
            }
            else
            {
                root.SetActive(true);
            }

            // This check runs last, so the guide scene hides the button even in a mode that showed
            // it.
            if (GuideManager.Inst != null && GuideManager.Inst.IsAdvancedGuideScene())
            {
                root.SetActive(false);
            }
        }

        private void BtnClickCallback(GameObject go)
        {
            NGUITools.PlaySound(CombatAudio.Inst.LoadAudio("ui_button9"));

            PhotonTool.pvp.OpenFightResultFromLocal();
       }
    }
}
