/*
 * Wires each tab object in Labs to a click handler that shows one of two panels in Parts, chosen
 * by the clicked tab's name. InitData also checks the first tab's toggle and runs its handler, so
 * a panel is visible from the start.
 */
using System;
using System.Collections.Generic;
using CSUI.Core;
using static Combat.VirtualData;
using UnityEngine;

namespace CSUI
{
    [Serializable]
    public class UILabPart
    {
        public GameObject[] Labs;
        
        public GameObject[] Parts;
        private static Dictionary<string, int> ro;
        
        public void InitData()
        {
            for (int i = 0; i < Labs.Length; i++)
            {
                UIEventListener.Get(Labs[i]).onClick = OnClick;
                if (i == 0)
                {
                    Labs[i].GetComponent<UIToggle>().value = true;
                    OnClick(Labs[i]);
                }
            }
        }

        void OnClick(GameObject go)
        {
            // Only tabs named "recommend" or "buff" change anything; any other name leaves Parts
            // as it is. Parts needs at least two entries.
            switch (go.name)
            {
                case "recommend":
                    Parts[0].SetActive(true);
                    Parts[1].SetActive(false);
                    break;
                case "buff":
                    Parts[0].SetActive(false);
                    Parts[1].SetActive(true);
                    break;
            }
        }
    }

}
