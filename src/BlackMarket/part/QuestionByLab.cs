/*
 * Builds the text-only answer list for a quiz question. Init passes the eight answer strings to
 * CreateItem, which reuses or clones one toggle per non-empty answer under the grid and hides the
 * toggle of any answer that is empty or "0". Each toggle's name gets an "_index" suffix, and
 * OnTypeChange parses that suffix back into curSelectIndex whenever a toggle changes.
 * GetSelectState reads the toggles in list order and pads the result to eight flags.
 */
using System.Collections.Generic;
using UnityEngine;

namespace BlackMarket.part
{

    [System.Serializable]
    public class QuestionByLab
    {
        /// <summary>
        /// Fixed length of the list GetSelectState returns; slots past the toggle count are
        /// reported as 0.
        /// </summary>
        private const int MAX_COUNT = 8;
        public GameObject self;
        public GameObject cloneItem;
        public UIGrid grid;

        public int curSelectIndex = -1;
        private List<UIToggle> _toggleList = new List<UIToggle>();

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
            // Runs after all eight CreateItem calls so the layout sees the final set of items.
            grid.enabled = true;
            grid.Reposition();
        }

        private void CreateItem(string answer, int index)
        {
            if (answer == null || answer == string.Empty || answer == "0")
            {
                // Reuse converts the one-based index to the zero-based position in _toggleList.
                if (index - 1 < _toggleList.Count)
                {
                    _toggleList[index - 1].gameObject.SetActive(false);
                }
                return;
            }

            GameObject o = null;
            if (index - 1 < _toggleList.Count)
            {
                o = _toggleList[index - 1].gameObject;
            }
            else
            {
                o = GTool.CreateCloneItem(grid.transform, cloneItem.transform).gameObject;
            }
            o.SetActive(true);
            // The suffix is appended on every call, so a reused object gets "_1_1" the second
            // time. OnTypeChange reads only the last segment, so it still parses as 1.
            o.name += "_" + index;
            UIToggle tog = o.GetComponent<UIToggle>();
            if (tog == null)
            {
                return;
            }
            // Added only the first time a toggle is seen, so reused objects are not listed twice.
            if (!_toggleList.Contains(tog))
            {
                _toggleList.Add(tog);
                tog.onChange.Add(new EventDelegate(OnTypeChange));
            }

            // A non-empty first answer is switched on every time Init runs.
            if (index == 1)
            {
                tog.Set(true);
            }

            UILabel lbl = o.transform.FindChild("Label").GetComponent<UILabel>();

            if (lbl != null)
            {
                lbl.text = answer;
            }
        }
        private void OnTypeChange()
        {
            string name = UIToggle.current.name;
            string[] temp = name.Split('_');
            // A toggle named "Item_3" gives 3. int.Parse throws if the last segment is not a
            // number.
            curSelectIndex = int.Parse(temp[temp.Length - 1]);
        }

        public List<int> GetSelectState()
        {
            List<int> selectStateArray = new List<int>();
            int count = _toggleList.Count;
            UIToggle itemTemp = null;
            // Returns exactly MAX_COUNT flags in list order, 1 for on and 0 for off or absent. For
            // example, three toggles with only the second on give 0,1,0,0,0,0,0,0.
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
