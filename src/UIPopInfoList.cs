/*
 * Shows popup items in two modes. PT_INFO items start one container height below y 0, and each
 * runs MoveInfoItem: it rises to y 0, waits two seconds, rises to y 50 while fading, then is
 * destroyed. PT_CHAT items stack downward. On overflow the first item scrolls up by its height,
 * fades and is removed, and all items are cleared and hidden after duringToRemove seconds without
 * an add or scroll step.
 */
using UnityEngine;
using System.Collections;

public class UIPopInfoList : MonoBehaviour {
	public enum PopupType
	{
		PT_CHAT,
		PT_INFO
	}
	
	public UIWidget container;
	public ArrayList popInfoItems;
	public PopupType popupType;
	
	public float moveSmooth = 8f;
	public float duringToRemove = 5f;
	
	private bool needReposition;
	private float startTime;
	private Vector3 targetPos; //移动的目标位置
	private Vector3 startPos;  //信息初始的开始位置
	
	public void AddItem(IPopInfoItem popInfoItem)
	{
		// Awake hides the list, so adding an item shows it again.
		gameObject.SetActive(true);

        int width = 0;
		int height = 0;
        
		popInfoItem.Resize(container.width, out width, out height);
		
		popInfoItem.MyGameObject().transform.parent = gameObject.transform;
		if (popupType == PopupType.PT_INFO)
		{
			popInfoItem.MyGameObject().transform.localPosition = startPos;
		}
		else
		{
			popInfoItem.MyGameObject().transform.localPosition = Vector3.zero;
		}
		popInfoItem.MyGameObject().transform.localScale = new Vector3(1, 1, 1);
		
		popInfoItems.Add(popInfoItem);
		needReposition = true;
		
		startTime = Time.time;
	}
	
	void Awake()
	{
		popInfoItems = new ArrayList();
		needReposition = false;
		targetPos = Vector3.zero;
		startPos = new Vector3(0, -container.height, 0);
		gameObject.SetActive(false);
	}
	
	void Start()
	{
			
	}
	
	IEnumerator MoveInfoItem(IPopInfoItem item)
	{
		Vector3 fadeoutPos = new Vector3(0, 50, 0);
		Vector3 pos = item.MyGameObject().transform.localPosition;
		
		float distance = Vector3.Distance(pos, targetPos);
		
		while (pos.y < targetPos.y - 0.01f )
		{		
			// Each frame closes moveSmooth * deltaTime of the gap, about 8 * 0.016 ≈ 0.13, so y
			// only approaches the target; hence the small tolerance.
			pos = Vector3.Lerp(pos, targetPos, moveSmooth * Time.deltaTime);
			item.MyGameObject().transform.localPosition = pos;
			yield return null;
		}
		
		yield return new WaitForSeconds(2f);
		
		while (pos.y < fadeoutPos.y - 0.1f)
		{
			pos = Vector3.Lerp(pos, fadeoutPos, moveSmooth * Time.deltaTime);
			item.MyGameObject().transform.localPosition = pos;
			distance = Vector3.Distance(pos, fadeoutPos);
			// The fade value goes from 0 at 50 units away toward 1 as the item nears y 50.
			float val = (50f - distance) / 50f;
			item.ProcessFadeout(val);
			yield return null;
		}
		
		Destroy(item.MyGameObject());
	}	
	
	void Update()
	{
		if (popInfoItems == null)
		{
			return;
		}
		if (popInfoItems.Count == 0)
		{
			return;
		}
		if (popupType == PopupType.PT_INFO)
		{
			float initDistance = Vector3.Distance(startPos, targetPos);
			targetPos = new Vector3(0, 0, 0);
			for (int i = 0; i < popInfoItems.Count; ++i)
			{
				IPopInfoItem item = (IPopInfoItem)popInfoItems[i];
				Vector3 pos = item.MyGameObject().transform.localPosition;
				
				float distance = Vector3.Distance(pos, targetPos);
				
				StartCoroutine("MoveInfoItem", item);
				
				popInfoItems.Remove(item);
			}
			return;
		}
		// With the default 5 seconds, an idle chat list destroys all its items and hides itself.
		if (Time.time - startTime > duringToRemove)
		{
			while (popInfoItems.Count > 0)
			{
				IPopInfoItem popInfoItem = (IPopInfoItem)popInfoItems[0];
				popInfoItems.RemoveAt(0);
				Destroy(popInfoItem.MyGameObject());
			}
			popInfoItems.Clear();
			gameObject.SetActive(false);
			return;
		}
		
		if (needReposition)
		{
			Reposition();
		}
		
		// A non-zero targetPos marks a scroll step in progress; Vector3.zero means none.
		if (targetPos != Vector3.zero && popInfoItems.Count > 0)
		{
			IPopInfoItem popInfoItem = (IPopInfoItem)popInfoItems[0];
			Vector3 pos = popInfoItem.MyGameObject().transform.localPosition;
			popInfoItem.MyGameObject().transform.localPosition = Vector3.Lerp(pos, targetPos, moveSmooth * Time.deltaTime);
			
			if (popInfoItem.MyGameObject().transform.localPosition == targetPos)
			{
				targetPos = Vector3.zero;
				IPopInfoItem deleteItem = (IPopInfoItem)popInfoItems[0];
				popInfoItems.RemoveAt(0);
				Destroy(deleteItem.MyGameObject());
				Reposition();
			}
			else
			{
				float distance = Vector3.Distance(pos, targetPos);
				if (distance < 10)
				{
					// Within 10 units of the target the value rises: a distance of 4 gives 0.6.
					float val = (10f - distance) / 10f;
					popInfoItem.ProcessFadeout(val);
				}
				Reposition();
			}
		}
	}

	/// <summary>
	/// Lays items out from the first item's position, each one its Height below the previous. First
	/// at y 0 with heights 30 and 40 puts them at 0 and -30 and leaves cumpos at -70, which starts
	/// a scroll if that is below -container.height and none is running.
	/// </summary>
	private void Reposition()
	{
		if (popInfoItems.Count > 0)
		{
			Vector3 cumpos = ((IPopInfoItem)popInfoItems[0]).MyGameObject().transform.localPosition;
			
			for (int i = 0; i < popInfoItems.Count; ++i)
			{
				IPopInfoItem popinfo = ((IPopInfoItem)popInfoItems[i]);
				popinfo.MyGameObject().transform.localPosition = cumpos;
				cumpos.y -= popinfo.Height;
			}
			
			if (cumpos.y < -container.height && targetPos == Vector3.zero)
			{
				MoveToNext();
			}
			
			needReposition = false;
		}
	}
	
	private void MoveToNext()
	{
		IPopInfoItem popInfoItem = ((IPopInfoItem)popInfoItems[0]);
		Vector3 pos = popInfoItem.MyGameObject().transform.localPosition;
		// Raising the first item by its height lets Update slide it up out of the list, and
		// resetting startTime delays the idle clear.
		targetPos = new Vector3(pos.x, pos.y + popInfoItem.Height, pos.z);
		startTime = Time.time;
	}
}
