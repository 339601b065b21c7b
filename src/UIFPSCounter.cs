/*
 * Counts frames over half-second windows of real time and draws the resulting rate as a GUI label
 * at a fixed screen position.
 */
using UnityEngine;

public class UIFPSCounter : MonoBehaviour
{
	public UIFPSCounter()
	{
	}

	const float fpsMeasurePeriod = 0.5f;
	const string display = "{0} FPS";
	private int m_FpsAccumulator = 0;
	private float m_FpsNextPeriod = 0;
	private int m_CurrentFps;

	private TextMesh m_Text;
	
	private string strVal;

	void Start()
	{	
		this.m_FpsNextPeriod = Time.realtimeSinceStartup + fpsMeasurePeriod;
	}
	
	// Update is called once per frame
	void Update()
	{
		this.m_FpsAccumulator++;
		
		// Measure the fps forr a fixed period
		if (Time.realtimeSinceStartup > m_FpsNextPeriod)
		{
			// The rate is the frame count divided by the window, truncated: 31 frames in 0.5 s
			// gives 62.
			this.m_CurrentFps = (int)(m_FpsAccumulator / fpsMeasurePeriod);
			this.m_FpsAccumulator = 0;
			// The deadline advances by the period instead of restarting from now, so the windows
			// stay evenly spaced even when a frame overshoots.
			this.m_FpsNextPeriod += fpsMeasurePeriod;

			strVal = string.Format(display, m_CurrentFps);
		}
	}

	void OnGUI()
	{
		// strVal stays unset until the first window ends.
		GUI.Label (new Rect (300, 300, 100, 50),strVal );
	}
}
