/*
 * Debug IMGUI controls for driving a fight by hand. FightVirtualGUI draws buttons that send
 * joystick clicks through PhotonTool.pvp. Trb draws buttons and polls keys to dispatch fight
 * events, switch the local team and end a round. ModeGUI maps a game-mode name to a
 * BasicModelControl subclass, calls Init on it and keeps it in model. Trb does this for "Trb" in
 * its constructor, so model is set before its OnGUI can use it.
 */
using UnityEngine;
using Combat.Game;

namespace AssemblyCSharp
{
    public class FightVirtualGUI : MonoBehaviour
    {
        private ModeGUI model;
        /// <summary>
        /// Unity can call OnGUI several times per frame, but GUILayout.Button returns true only on
        /// the event that handles the click, so each click sends one RBButton call.
        /// </summary>
        void OnGUI()
        {
            if (GUILayout.Button("Init Mode"))
            {
            }
            if (GUILayout.Button("Shoot Down"))
            {
                // Shoot Down and Shoot Up send the same EJoyBtnAct.Click to RBButton.
                PhotonTool.pvp.RBButton(EJoyBtnAct.Click);
            }
            if (GUILayout.Button("Shoot Up"))
            {
                PhotonTool.pvp.RBButton(EJoyBtnAct.Click);
            }
        }
    }
    public class Trb : ModeGUI
    {
        public Trb()
        {
            // SwitchMode already stores the new model in the inherited field and returns it, so
            // this assignment writes the same reference again.
            model = SwitchMode("Trb");
        }
        public override void OnGUI()
        {
            if (GUILayout.Button("In Install Area"))
            {
                // The first argument is true on entering the area and false on leaving it; both
                // buttons send 1 as the second argument.
                FightEventManager.Instance.DispatchEvent("70", new object[] { true, 1 });
            }
            if (GUILayout.Button("out Install Area"))
            {
                FightEventManager.Instance.DispatchEvent("70", new object[] { false, 1 });
            }
            if (GUILayout.Button("Change Team To B"))
            {
                // selfTeam is written directly on PhotonTool.round, and no event is raised here.
                PhotonTool.round.selfTeam = FightTeam.TeamB;
            }
            if (GUILayout.Button("Change Team To A"))
            {
                PhotonTool.round.selfTeam = FightTeam.TeamA;
            }

            // The key checks sit inside this OnGUI, so they only react while something keeps
            // calling it.
            if (Input.GetKeyDown(KeyCode.D))
            {
                Debug.Log(" Stop Install Bomb ");
                ModeNotify.Broadcastmsg<object[]>(ModeEvent.StopInstallBomb, new object[] { C4State.None });
            }

            if (Input.GetKeyDown(KeyCode.A))
            {
                Debug.Log(" RoundEnd ");

                // model is the ModelTrb that the constructor built through SwitchMode("Trb").
                model.RoundEnd();
            }
        }

    }
    public class ModeGUI
    {
        public BasicModelControl model;
        public virtual void OnGUI() { }
        public BasicModelControl SwitchMode(string vGameMode)
        {
            // Matching is exact and case-sensitive. Several names share a class: seven names plus
            // "Quat" give ModelAth, and "Tr", "Qua", "Tqua", "Trb" and "Gtrb" give ModelTrb.
            switch (vGameMode)
            {
                case "Ath":
                case "Sn":
                case "Sa":
                case "Pis":
                case "Wl":
                case "Gun":
                case "GAth":
                    model = new ModelAth();
                    break;
                case "Gunking":
                    model = new ModeGunking();
                    break;
                case "Inf":
                    model = new ModelInf();
                    break;
                case "Tr":
                case "Qua":
                case "Tqua":
                    model = new ModelTrb();
                    break;
                case "Quat":
                    model = new ModelAth();
                    break;
                case "Trb":
                case "Gtrb":
                    model = new ModelTrb();
                    break;
                case "Guide":
                    model = new ModeGuide();
                    break;
                case "Bot":
                    model = new ModelBOT();
                    break;
            }
            // An unknown name matches no case, so model keeps its previous value and Init runs on
            // it again, or on null if no model was ever set.
            model.Init();
            return model;
        }
    }
}
