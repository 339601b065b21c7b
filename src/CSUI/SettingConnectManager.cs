/*
 * Builds the contact settings list. Start turns each loaded connect record into a DataEnConnect
 * and creates one prefab item per record under the grid, named by the record id. It then asks the
 * grid to reposition using CustomSort, which orders items by those names as numbers. Two extra
 * buttons open fixed policy and terms pages.
 */
using UnityEngine;

namespace CSUI {
    public class SettingConnectManager : CSUI.Core.UIBaseWindow {
        public GameObject ItemPrefab;
        public UIGrid _grid;
        public GameObject PolicyBtn;
        public GameObject TermsOfUseBtn;
        // Use this for initialization
        void Start() {
            // Grid sorting calls back into this window until OnDestroy removes the handler.
            _grid.onCustomSort += CustomSort;

            foreach (Connect _cvsC in XmlsManager.Inst.ConnectDatas.list) {
                DataEnConnect _data = new DataEnConnect();
                _data.type = (MyEnConnectType)_cvsC.type;
                _data.icon = _cvsC.icon;
                _data.content = _cvsC.content;
                // Concatenating with string.Empty turns a null Url into an empty string.
                _data.Url = string.Empty + _cvsC.Url;

                CreateItem(_data, _cvsC.id);
            }
            _grid.repositionNow = true;

            UIEventListener.Get(PolicyBtn).onClick = OnClickPolicyBotton;
            UIEventListener.Get(TermsOfUseBtn).onClick = OnClickTermsOfUseBotton;
        }

        void OnClickPolicyBotton(GameObject go) {
            Application.OpenURL("http://publisher.example/policy.htm");
        }

        void OnClickTermsOfUseBotton(GameObject go) {
            Application.OpenURL("http://publisher.example/service.htm");
        }

        void OnDestroy() {
            _grid.onCustomSort -= CustomSort;
        }

        // Update is called once per frame
        void Update() {

        }

        void CreateItem(DataEnConnect vData, int i) {
            GameObject go = (GameObject)Instantiate(ItemPrefab);
            go.transform.parent = _grid.transform;
            go.transform.localPosition = Vector3.zero;
            go.transform.localScale = Vector3.one;
            // The id becomes the name so CustomSort can parse it back.
            go.name = i.ToString();
            go.SetActive(true);
            ConnectItemManager _mc = go.GetComponent<ConnectItemManager>();
            if (_mc != null) {
                _mc.InitData(vData);
            }
        }

        /// <summary>
        /// Compares as integers, so "9" sorts before "10", unlike string order. int.Parse throws if
        /// any child name is not numeric.
        /// </summary>
        int CustomSort(Transform x, Transform y) {
            int xID = int.Parse(x.name);
            int yID = int.Parse(y.name);

            if (xID > yID) {
                return 1;
            } else if (xID < yID) {
                return -1;
            }

            return 0;
        }
    }
}
