/*
 * Turns headset controller key events into button calls on VRManager._Inst. Events arrive as
 * string codes through OnMojingAction, and each code becomes a PressDown, Click or PressUp call.
 * Each button keeps a press timestamp, and a release within ClickTime of its press also yields a
 * Click. Press-downs that carry an arrow code store a direction code per stick. DoUpdate then
 * turns these stored codes into axis values every frame and fires UI moves when the left stick
 * changes direction.
 */
using UnityEngine;

public class JoyMoJingManager : VRJoyManager
{

	/// <summary>
	/// Each time field is 0 while its control is up and holds Time.time of the press while it is
	/// down. The 0 test also drops a repeated PressDown and a PressUp that had no PressDown before
	/// it.
	/// </summary>
	private float timeBtnA = 0;
	private float timeBtnB = 0;
	private float timeBtnX = 0;
	private float timeBtnY = 0;
	private float timeMoJingOk = 0;
	private float timeMoJingCancel = 0;
	private float timeCroUp = 0;
	private float timeCroLeft = 0;
	private float timeCroRight = 0;
	private float timeCroDown = 0;
	private float timeRB = 0;
	private float timeRT = 0;
	private float timeLB = 0;
	private float timeLT = 0;

	/// <summary>
	/// Last direction code stored for each stick. It starts at "23", which UpdateMojingDir maps to
	/// 0 on both axes.
	/// </summary>
	protected string curJoyDirDescodeLeft = "23";
	protected string curJoyDirDescodeRight = "23";

	/// <summary>
	/// In seconds. For example, a press at 10.0 and a release at 10.6 gives a Click, while a
	/// release at 11.0 does not, because the test is strictly less than.
	/// </summary>
	public float ClickTime = 1f;

	/// <summary>
	/// Only polls the stored directions; button events come in through OnMojingAction instead.
	/// </summary>
	public override void DoUpdate ()
	{

		UpdateMojingDir();
	}
	

	public override void OnMojingAction (EJoyBtnAct actType, string keycode)
	{
		// Example: "101_21" gives descode "101" and arrowcode "21", while "96" gives descode "96"
		// and an empty arrowcode. Anything after a second underscore is ignored.
		string[] splits = keycode.Split('_');
		string descode = string.Empty;
		string arrowcode = string.Empty;

		if(splits.Length > 1)
		{
			descode = splits[0];
			arrowcode = splits[1];
		}
		else
		{
			descode = keycode;
		}

		// Only press-downs that carry an arrow code update a stick: 101 sets the left one and 102
		// the right. No release clears the stored code, so it holds until the next such
		// press-down.
		if(!string.IsNullOrEmpty(arrowcode) && actType == EJoyBtnAct.PressDown)
		{
			if(descode == "101")
			{
				curJoyDirDescodeLeft = arrowcode;
			}
			else if(descode == "102")
			{
				curJoyDirDescodeRight = arrowcode;
			}
		}
	
		// Codes 200 and 201 stop here. Every other code falls through to all the separate checks
		// below, so one code can fire several actions: 102 both sets the right stick code above
		// and drives LB, and 100 drives Y and, with an arrow code, a cross direction.
		if(HandleMoJingBtn(actType ,descode))
		{
			return;
		}


		if(descode == "96")
		{
			// Every button follows the same pattern. Press-down starts the timer and forwards
			// PressDown. Press-up forwards Click when the hold was short, clears the timer, then
			// forwards PressUp, so Click always comes before PressUp.
			if(timeBtnA == 0 && actType == EJoyBtnAct.PressDown)
			{
				timeBtnA = Time.time;
				
				VRManager._Inst.BtnA(EJoyBtnAct.PressDown);
			}
			else if(timeBtnA > 0 && actType == EJoyBtnAct.PressUp)
			{
				float delta = Time.time - timeBtnA;
				
				if(delta < ClickTime)
				{
					VRManager._Inst.BtnA(EJoyBtnAct.Click);
				}
				// Resetting to 0 is what lets the next PressDown pass the timer check.
				timeBtnA = 0;
				
				VRManager._Inst.BtnA(EJoyBtnAct.PressUp);
			}
			
		}
		if(descode == "97")
		{
			if(timeBtnB == 0 && actType == EJoyBtnAct.PressDown)
			{
				timeBtnB = Time.time;
				
				VRManager._Inst.BtnB(EJoyBtnAct.PressDown);
			}
			else if(timeBtnB > 0 && actType == EJoyBtnAct.PressUp)
			{
				float delta = Time.time - timeBtnB;
				
				if(delta < ClickTime)
				{
					VRManager._Inst.BtnB(EJoyBtnAct.Click);
				}
				timeBtnB = 0;
				
				VRManager._Inst.BtnB(EJoyBtnAct.PressUp);
			}

		}
		if(descode == "99")
		{
			if(timeBtnX == 0 && actType == EJoyBtnAct.PressDown)
			{
				timeBtnX = Time.time;
				
				VRManager._Inst.BtnX(EJoyBtnAct.PressDown);
			}
			else if(timeBtnX > 0 && actType == EJoyBtnAct.PressUp)
			{
				float delta = Time.time - timeBtnX;
				
				if(delta < ClickTime)
				{
					VRManager._Inst.BtnX(EJoyBtnAct.Click);
				}
				timeBtnX = 0;
				
				VRManager._Inst.BtnX(EJoyBtnAct.PressUp);
			}
		}
		if(descode == "100")
		{
			if(timeBtnY == 0 && actType == EJoyBtnAct.PressDown)
			{
				timeBtnY = Time.time;
				
				VRManager._Inst.BtnY(EJoyBtnAct.PressDown);
			}
			else if(timeBtnY > 0 && actType == EJoyBtnAct.PressUp)
			{
				float delta = Time.time - timeBtnY;
				
				if(delta < ClickTime)
				{
					VRManager._Inst.BtnY(EJoyBtnAct.Click);
				}
				timeBtnY = 0;
				
				VRManager._Inst.BtnY(EJoyBtnAct.PressUp);
			}

		}
		if(descode == "103")
		{
			if(timeRB == 0 && actType == EJoyBtnAct.PressDown)
			{
				timeRB = Time.time;
				
				VRManager._Inst.BtnRB(EJoyBtnAct.PressDown);
			}
			else if(timeRB > 0 && actType == EJoyBtnAct.PressUp)
			{
				float delta = Time.time - timeRB;
				
				if(delta < ClickTime)
				{
					VRManager._Inst.BtnRB(EJoyBtnAct.Click);
				}
				timeRB = 0;
				
				VRManager._Inst.BtnRB(EJoyBtnAct.PressUp);
			}
		}
		if(descode == "105")
		{
			if(timeRT == 0 && actType == EJoyBtnAct.PressDown)
			{
				timeRT = Time.time;
				
				VRManager._Inst.BtnRT(EJoyBtnAct.PressDown);
			}
			else if(timeRT > 0 && actType == EJoyBtnAct.PressUp)
			{
				float delta = Time.time - timeRT;
				
				if(delta < ClickTime)
				{
					VRManager._Inst.BtnRT(EJoyBtnAct.Click);
				}
				timeRT = 0;
				
				VRManager._Inst.BtnRT(EJoyBtnAct.PressUp);
			}
		}
		if(descode == "102")
		{
			if(timeLB == 0 && actType == EJoyBtnAct.PressDown)
			{
				timeLB = Time.time;
				
				VRManager._Inst.BtnLB(EJoyBtnAct.PressDown);
			}
			else if(timeLB > 0 && actType == EJoyBtnAct.PressUp)
			{
				float delta = Time.time - timeLB;
				
				if(delta < ClickTime)
				{
					VRManager._Inst.BtnLB(EJoyBtnAct.Click);
				}
				timeLB = 0;
				
				VRManager._Inst.BtnLB(EJoyBtnAct.PressUp);
			}
		}
		if(descode == "104")
		{
			if(timeLT == 0 && actType == EJoyBtnAct.PressDown)
			{
				timeLT = Time.time;
				
				VRManager._Inst.BtnLT(EJoyBtnAct.PressDown);
			}
			else if(timeLT > 0 && actType == EJoyBtnAct.PressUp)
			{
				float delta = Time.time - timeLT;
				
				if(delta < ClickTime)
				{
					VRManager._Inst.BtnLT(EJoyBtnAct.Click);
				}
				timeLT = 0;
				
				VRManager._Inst.BtnLT(EJoyBtnAct.PressUp);
			}
		}

		// Cross directions are read only for descode 100 and are picked by the arrow code. Each
		// direction has its own timer, so a press-up must carry the same arrow code as its
		// press-down to be matched.
		if(descode == "100")
		{
			if(arrowcode == "19")
			{
				if(timeCroUp == 0 && actType == EJoyBtnAct.PressDown)
				{
					timeCroUp = Time.time;
					
					VRManager._Inst.CrossUp(EJoyBtnAct.PressDown);
				}
				else if(timeCroUp > 0 && actType == EJoyBtnAct.PressUp)
				{
					float delta = Time.time - timeCroUp;
					
					if(delta < ClickTime)
					{
						VRManager._Inst.CrossUp(EJoyBtnAct.Click);
					}
					timeCroUp = 0;
					
					VRManager._Inst.CrossUp(EJoyBtnAct.PressUp);
				}
			}
			else if(arrowcode == "20")
			{
				if(timeCroDown == 0 && actType == EJoyBtnAct.PressDown)
				{
					timeCroDown = Time.time;
					
					VRManager._Inst.CrossDown(EJoyBtnAct.PressDown);
				}
				else if(timeCroDown > 0 && actType == EJoyBtnAct.PressUp)
				{
					float delta = Time.time - timeCroDown;
					
					if(delta < ClickTime)
					{
						VRManager._Inst.CrossDown(EJoyBtnAct.Click);
					}
					timeCroDown = 0;
					
					VRManager._Inst.CrossDown(EJoyBtnAct.PressUp);
				}
			}
			else if(arrowcode == "21")
			{
				if(timeCroLeft == 0 && actType == EJoyBtnAct.PressDown)
				{
					timeCroLeft = Time.time;
					
					VRManager._Inst.CrossLeft(EJoyBtnAct.PressDown);
				}
				else if(timeCroLeft > 0 && actType == EJoyBtnAct.PressUp)
				{
					float delta = Time.time - timeCroLeft;
					
					if(delta < ClickTime)
					{
						VRManager._Inst.CrossLeft(EJoyBtnAct.Click);
					}
					timeCroLeft = 0;
					
					VRManager._Inst.CrossLeft(EJoyBtnAct.PressUp);
				}
			}
			else if(arrowcode == "22")
			{
				if(timeCroRight == 0 && actType == EJoyBtnAct.PressDown)
				{
					timeCroRight = Time.time;
					
					VRManager._Inst.CrossRight(EJoyBtnAct.PressDown);
				}
				else if(timeCroRight > 0 && actType == EJoyBtnAct.PressUp)
				{
					float delta = Time.time - timeCroRight;
					
					if(delta < ClickTime)
					{
						VRManager._Inst.CrossRight(EJoyBtnAct.Click);
					}
					timeCroRight = 0;
					
					VRManager._Inst.CrossRight(EJoyBtnAct.PressUp);
				}
			}
		}
	}


	/// <summary>
	/// Handles codes 200 and 201 with the same timer pattern as the other buttons. It returns true
	/// for these two codes even when the timer check ignored the event, so the caller still stops.
	/// Any other code returns false and has no effect.
	/// </summary>
	public bool HandleMoJingBtn(EJoyBtnAct actType, string descode)
	{
		bool find = false;

		if(descode == "200")
		{
			find = true;
			
			if(timeMoJingOk == 0 && actType == EJoyBtnAct.PressDown)
			{
				timeMoJingOk = Time.time;
				
				VRManager._Inst.BtnOkMoJing(EJoyBtnAct.PressDown);
			}
			else if(timeMoJingOk > 0 && actType == EJoyBtnAct.PressUp)
			{
				float delta = Time.time - timeMoJingOk;
				
				if(delta < ClickTime)
				{
					VRManager._Inst.BtnOkMoJing(EJoyBtnAct.Click);
				}
				timeMoJingOk = 0;
				
				VRManager._Inst.BtnOkMoJing(EJoyBtnAct.PressUp);
			}

		}
		if(descode == "201")
		{
			find = true;
			
			if(timeMoJingCancel == 0 && actType == EJoyBtnAct.PressDown)
			{
				timeMoJingCancel = Time.time;
				
				VRManager._Inst.BtnCancelMoJing(EJoyBtnAct.PressDown);
			}
			else if(timeMoJingCancel > 0 && actType == EJoyBtnAct.PressUp)
			{
				float delta = Time.time - timeMoJingCancel;
				
				if(delta < ClickTime)
				{
					VRManager._Inst.BtnCancelMoJing(EJoyBtnAct.Click);
				}
				timeMoJingCancel = 0;
				
				VRManager._Inst.BtnCancelMoJing(EJoyBtnAct.PressUp);
			}
		}



		return find;
	}


	/// <summary>
	/// Each stored code maps to a vertical and a horizontal value of 1, -1 or 0. Codes 31 to 34 set
	/// both axes: "31" gives vertical 1 and horizontal 1, and "34" gives -1 and -1. A code in none
	/// of an axis's lists leaves that axis unchanged, so after "22" and then "19" the horizontal
	/// value stays 1.
	/// </summary>
	public void UpdateMojingDir()
	{

		if(curJoyDirDescodeLeft == "19" || curJoyDirDescodeLeft == "33" || curJoyDirDescodeLeft == "31")
		{	
			// The UI move fires on each change of this axis to 1, not on every frame the stick
			// stays there. A change to another value re-arms it.
			if(axisVJoyLeft != 1)
			{
				VRManager._Inst.UIToTop();
			}



			axisVJoyLeft = 1;   
			
		}
		else if(curJoyDirDescodeLeft == "20" || curJoyDirDescodeLeft == "34" || curJoyDirDescodeLeft == "32")
		{
			if(axisVJoyLeft != -1)
			{
				VRManager._Inst.UIToBottom();
			}


			axisVJoyLeft = -1;
		}
		else if(curJoyDirDescodeLeft == "23")
		{
			axisVJoyLeft = 0;
		}
		
		
		if(curJoyDirDescodeLeft == "22" || curJoyDirDescodeLeft == "31" || curJoyDirDescodeLeft == "32")
		{
			if(axisHJoyLeft != 1)
			{
				VRManager._Inst.UIToRight();
			}


			axisHJoyLeft = 1; 
			
		}
		else if(curJoyDirDescodeLeft == "21" || curJoyDirDescodeLeft == "33" || curJoyDirDescodeLeft == "34")
		{
			if(axisHJoyLeft != -1)
			{
				VRManager._Inst.UIToLeft();
			}


			axisHJoyLeft = -1;
		}
		else if(curJoyDirDescodeLeft == "23")
		{
			axisHJoyLeft = 0;
		}
		
		
		
		// The right stick only sets axis values and triggers no UI moves.
		if(curJoyDirDescodeRight == "19" || curJoyDirDescodeRight == "33" || curJoyDirDescodeRight == "31")
		{
			axisVJoyRight = 1;
		}
		else if(curJoyDirDescodeRight == "20" || curJoyDirDescodeRight == "34" || curJoyDirDescodeRight == "32")
		{
			axisVJoyRight = -1;
		}
		else if(curJoyDirDescodeRight == "23")
		{
			axisVJoyRight = 0;
		}
		
		
		if(curJoyDirDescodeRight == "22" || curJoyDirDescodeRight == "31" || curJoyDirDescodeRight == "32")
		{
			axisHJoyRight = 1;
		}
		else if(curJoyDirDescodeRight == "21" || curJoyDirDescodeRight == "33" || curJoyDirDescodeRight == "34")
		{
			axisHJoyRight = -1;
		}
		else if(curJoyDirDescodeRight == "23")
		{
			axisHJoyRight = 0;
		}
	}
}
