/*
 * Each frame, passes the mouse scroll-wheel axis to the assigned UIScrollView and refreshes its
 * scrollbars whenever the wheel has moved.
 */
using UnityEngine;

public class UIScrollViewMouseScrollWheel : MonoBehaviour
{
	public UIScrollView scroll;

	void Start()
	{

	}

	// Update is called once per frame
	void Update()
	{
        UnityEngine.Debug.Log(Input.GetAxis("Mouse ScrollWheel"));
        // With no UIScrollView assigned, nothing is scrolled.
        if (scroll != null)
		{
			float value = Input.GetAxis("Mouse ScrollWheel");
			if (value != 0)
			{
				scroll.Scroll(Input.GetAxis("Mouse ScrollWheel"));
                scroll.UpdateScrollbars();
            }
		}
	}
}
