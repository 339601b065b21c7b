/*
 * Builds the picture-and-text answer list for a quiz question. Init passes the eight answers to
 * CreateItem, which reuses or clones an item under the grid and hides it when the answer is empty
 * or "0". Otherwise it splits the answer on '|' into label text, icon sprite name and a key that
 * becomes the details button's name. The item's "check" child toggle carries an "_index" suffix,
 * which OnTypeChange parses into curSelectIndex. Clicking details hands the key to
 * winWeaponActivity.Open, and GetSelectState returns eight on/off flags.
 */
using System.Collections.Generic;
using UnityEngine;

namespace BlackMarket.part
{
    [System.Serializable]
    public class QuestionByTex
    {
        private const int MAX_COUNT = 8;
        public GameObject self;
        public GameObject cloneItem;
        public UIGrid grid;
        public WinWeaponActivity winWeaponActivity;
        private Dictionary<int, string> _list = new Dictionary<int, string>();
        public int curSelectIndex = -1;
        private List<UIToggle> _toggleList = new List<UIToggle>();
        private string _pic = string.Empty;
        public void Init(QuestionServerData vData)
        {
            CreateItem(vData.answer1, 1);
            CreateItem(vData.answer2, 2);
            CreateItem(vData.answer3, 3);
            CreateItem(vData.answer4, 4);
            CreateItem(vData.answer5, 5);
            CreateItem(vData.answer6, 6);
            CreateItem(vData.answer7, 7);
            CreateItem(vData.answer8, 8);
            grid.enabled = true;
            grid.Reposition();

            // winWeaponActivity must be assigned before Init, since this line dereferences it.
            winWeaponActivity.hideGo = grid.gameObject;
        }

        private void CreateItem(string answer, int index)
        {
            if (answer == null || answer == string.Empty || answer == "0")
            {
                if (index - 1 < _toggleList.Count)
                {
                    _toggleList[index - 1].transform.parent.gameObject.SetActive(false);
                }
                return;
            }

            GameObject o = null;
            // The list holds each item's "check" child, so the item itself is its parent.
            if (index - 1 < _toggleList.Count)
            {
                o = _toggleList[index - 1].transform.parent.gameObject;
            }
            else
            {
                o = GTool.CreateCloneItem(grid.transform, cloneItem.transform).gameObject;
            }
            o.SetActive(true);

            // Every cloned item needs a "check" child. The suffix goes on that child, so its name
            // is the one OnTypeChange parses.
            UIToggle tog = o.transform.FindChild("check").GetComponent<UIToggle>();
            tog.name += "_" + index;

            if (tog == null)
            {
                return;
            }
            // A toggle is treated as new when its index is past the current count. With 2 toggles,
            // index 3 adds one and index 2 does not.
            if (index > _toggleList.Count)
            {
                _toggleList.Add(tog);
                EventDelegate.Add(tog.onChange, OnTypeChange);
            }

            if (index == 1)
            {
                tog.value = true;
            }

            // Answers are expected as "text|sprite|key". With fewer than three parts,
            // answerTemp[1] or answerTemp[2] throws when the matching child exists.
            string[] answerTemp = answer.Split('|');
            UILabel lbl = o.GetComponentInChildren<UILabel>();
            if (lbl != null)
            {
                lbl.text = answerTemp[0];
            }
            Transform btnCheckTransorm = o.transform.FindChild("btnDetails");
            if (btnCheckTransorm != null)
            {
                UIEventListener.Get(btnCheckTransorm.gameObject).onClick = OnClick;
                // The key is stored as the button's name because OnClick reads go.name at click
                // time.
                btnCheckTransorm.name = answerTemp[2];
            }
            Transform iconTransform = o.transform.FindChild("background/weaponIcon");
            if (iconTransform != null)
            {
                UISprite sp = iconTransform.GetComponent<UISprite>();
                if (sp != null)
                {
                    sp.spriteName = answerTemp[1];
                }
            }
            // Uses the third character of the raw answer string; a repeated index overwrites the
            // earlier entry.
            _list[index] = answer[2].ToString();
        }
        private void OnTypeChange()
        {
            string name = UIToggle.current.name;
            string[] temp = name.Split('_');
            string typeValue = temp[temp.Length - 1];
            curSelectIndex = int.Parse(typeValue);
        }

        private void OnClick(GameObject go)
        {
            // The clicked button's name is the key set in CreateItem.
            winWeaponActivity.Open(go.name);
            Debug.Log("curSelectIndex------" + go.name);
        }

        public List<int> GetSelectState()
        {
            List<int> selectStateArray = new List<int>();
            int count = _toggleList.Count;
            UIToggle itemTemp = null;
            for (int i = 0; i < MAX_COUNT; i++)
            {
                if (i < count)
                {
                    itemTemp = _toggleList[i];
                    selectStateArray.Add(itemTemp.value ? 1 : 0);
                }
                else
                {
                    selectStateArray.Add(0);
                }
            }
            return selectStateArray;
        }
    }

}
