/*
 * Shows the player's experience toward the next level as a slider, an "exp/needed" label and a
 * flag marker. The marker travels along the sprite's width as recorded in Start, and it is clamped
 * to the end even when the slider value goes past 1.
 */
using UnityEngine;

public class ExpPanel : MonoBehaviour {

    public UISprite UISprite;
    int _initWidth;
    public UILabel UILabel;
    public UISlider Slider;
    public UISprite flag;

	// Use this for initialization
	void Start () {
        _initWidth = UISprite.width;
        UpdateData();
	}
	
    public void UpdateData()
    {
        // Example: exp 150 and needexp 100 give percent 1.5, a label of "150/100", a slider value
        // of 1.5, and a flag placed at the full recorded width.
        int needexp = XmlsManager.Inst.levelup.GetHonorLvDataByLevel(GameProData.Inst().player.me.level).needexp;
        float percent = (float)GameProData.Inst().player.me.exp / needexp;
        Slider.value = percent;
        UILabel.text = GameProData.Inst().player.me.exp.ToString() + "/" + needexp.ToString();
        percent = percent > 1 ? 1 : percent;
        flag.transform.localPosition = new Vector3(percent * _initWidth, flag.transform.localPosition.y, flag.transform.localPosition.z);
    }

}
