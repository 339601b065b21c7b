/*
 * Shows one contact entry. InitData sets the icon and text, and it hides the action button for
 * email entries. A click opens a UI window for social entries and passes any other entry to
 * SDKInteraction.
 */
using UnityEngine;
using CSUI;

public class ConnectItemManager : MonoBehaviour {
    DataEnConnect _data;
    public UISprite _IconSprite;
    public UILabel _ContentLabel;

    public GameObject _GoBtn;

    // Use this for initialization
    void Start() {
        UIEventListener.Get(_GoBtn).onClick = OnClickBotton;
    }

    public void InitData(DataEnConnect vData) {
        _data = vData;
        _IconSprite.spriteName = _data.icon;
        _ContentLabel.text = _data.content;

        if (vData.type == MyEnConnectType.EMAIL) {
            _GoBtn.SetActive(false);
        }
    }

    void OnClickBotton(GameObject go) {
        if (_data.type == MyEnConnectType.SOCIAL) {
            string _url = _data.Url;
            // For social entries, Url holds a HudType member name. Enum.Parse throws if it matches
            // none.
            HudType pType = (HudType)System.Enum.Parse(typeof(HudType), _url);

            CSUI.Core.UIManager.GetInstance().ShowWindow(pType, null);
        } else {
            SDKInteraction.ClickConnect(_data);
        }
    }
}
