/*
 * Button handler that ends the current guide step only while a guide is both active and running.
 */
using UnityEngine;

public class TestBOT : MonoBehaviour {
	
	public void ClickBtn()
    {
        if (GuideManager.Inst.isGuideIng && GuideManager.Inst.IsGuideRuning())
        {
            GuideManager.Inst.RunStepEnd();
        }
    }
}
