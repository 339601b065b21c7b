/*
 * One mode entry in a list: SetData fills the label, icon and ids, and a click passes the mode
 * string to callback.
 */
using UnityEngine;

public class ModelItem : MonoBehaviour {

    public UILabel modelLabel;
    public UISprite modelIcon;
    public string modelId;
    public string modelStr;
    public global::Callback<string> callback;

	public void SetData(string modeMsg,string modeSpriteName,string modeStr)
	  {

		  modelLabel.text = modeMsg;
		  modelIcon.atlas = UITools.UpdateAtlas(modeSpriteName);
		  modelIcon.spriteName = modeSpriteName;
		  modelId = XmlsManager.Inst.modes.GetModeIdByModeStr(modeStr);
          modelStr = modeStr;
	  }

    public void OnClick()
    {
        if (callback != null) 
        {
            // The mode string, not modelId, is passed to the listener.
            callback(modelStr);
        }
    }

    public delegate void Callback(string arg1);

}
