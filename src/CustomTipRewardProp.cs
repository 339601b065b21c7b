/*
 * Shows a reward tip with up to items.Length rewards. Each reward comes from a six-slot group of
 * the flat param array, and a description can come from one leftover trailing slot. GeneratedData
 * writes one such group from a prop id and a count. A group whose first slot is 4 also adds a sub
 * tip through TipExpand. OnClick can end the running guide step.
 */
using UnityEngine;

public class CustomTipRewardProp : TipWinBase
{
	public const int paraLenght = 6;
	public RewardPropItem[] items;
	public  UILabel titleLab;
	public  UILabel desLab;

	public CustomTipRewardProp()
	{
	}

	public override void Show(object[] param, Callback oncallback)
	{
		base.Show(param,oncallback);
		UIEventListener.Get(transform.FindChild("OKButton").gameObject).onClick = OnClick;

		int maxCount = items.Length;
		// Integer division drops leftover slots: 13 params give 2 groups, and the single extra
		// slot becomes the description below.
		int inputCount = param.Length / paraLenght;

		for (int i = 0; i < maxCount; i++)
		{
			if (i < inputCount)
			{
				bool isProp = false;
				int offseti = i*paraLenght;
				object[] dataProp = new object[paraLenght];
				for (int j = 0; j < paraLenght; j++) 
				{
					dataProp[j] = param[offseti + j];
					if(j == 0){
						// The first slot of every group must hold a boxed int, because unboxing
						// any other type throws.
						if(((int)dataProp[j]).Equals(4)){
							isProp = true;
						}
					}
				}
				
				if(isProp){
					TipExpand.AddTipSubMsg(this, TipType.RewardPropSub, dataProp, null);
				}
			
				items[i].SetData(dataProp);
				items[i].gameObject.SetActive(true);
			}
			else
			{
				items[i].gameObject.SetActive(false);
			}
		}

		titleLab.text = LanguageManager.GetText("CUSTOMTIP_REWARDPROP");
		int yu = param.Length % paraLenght;
		if(yu > 0){
			desLab.enabled = true;
			// When there is a remainder, only the last element is read, and a null there hides the
			// label.
			if(param[param.Length - 1] != null){
				desLab.text = param[param.Length - 1].ToString();
			}else {
				desLab.enabled = false;
			}
		}else {
			desLab.enabled = false;
		}
		this.gameObject.SetActive(true);
	}

	public override void Show(object[] param, Callback onClose, Callback<object> oncallbakckOneParam, Callback<object> cancelCallbackOneParam = null)
	{
		base.Show(param, onClose, oncallbakckOneParam, cancelCallbackOneParam);
	}
	
	public override void Hide()
	{
		this.gameObject.SetActive (false);
		base.Hide ();
	}
	
	protected override void OnClick(GameObject go)
	{
		base.OnClick(go);

		if(GuideManager.Inst.IsGuideRuning() && GuideManager.Inst.guideData.clickType == 3){
			GuideManager.Inst.RunStepEnd();
		}
	}
	
	public override void Close(bool cancle = false)
	{
		base.Close(cancle);
	}


	/// <summary>
	/// Writes data[startIndex] through data[startIndex + 5], so data needs at least startIndex + 6
	/// slots. The count goes in the third slot, between the first two and the last three values
	/// from GetRewardPropById.
	/// </summary>
	public static void GeneratedData(ref object[] data, int startIndex, int propid, int num)
	{
		object[] proppara = UIHandle.GetRewardPropById(propid);
		data[startIndex] = proppara[0];
		data[startIndex + 1] = proppara[1];
		data[startIndex + 2] = num;
		data[startIndex + 3] = proppara[2];
		data[startIndex + 4] = proppara[3];
		data[startIndex + 5] = proppara[4];
	}
}
