/*
 * Shows localized fight-tip reminder text in the label once on start.
 */
using UnityEngine;


public class RemindEffectLogic : MonoBehaviour {
    public UILabel Content;
    // Use this for initialization
    void Start () {
        Content.text = LanguageManager.GetText(LanguageKey.FIGHT_TIP_REMIND_CONTENT);
	}
	
}
