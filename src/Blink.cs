/*
 * Makes a UILabel and/or UISprite on the same object blink by switching its alpha between 1 and 0.
 * Each enable resets the phase to initiallyVisible and restarts the timer. Update flips the phase
 * once the current one has run longer than its duration. Time.realtimeSinceStartup is used, so the
 * blinking ignores Time.timeScale.
 */
using UnityEngine;
public class Blink : MonoBehaviour {		
	public bool initiallyVisible;
	public float visibleDuration;
	public float hiddenDuration;
		
	/// <summary>
	/// The real-time moment the current visible or hidden phase began.
	/// </summary>
	private float startDate;
	private bool visible;
		
	private UILabel labelComponent;
    private UISprite spriteComponent;
		
	// Use this for initialization
	void Start () {
		labelComponent = this.gameObject.GetComponent<UILabel>();
        spriteComponent = this.gameObject.GetComponent<UISprite>();
	}
		
	void OnEnable () {
		this.startDate = Time.realtimeSinceStartup;
				
		if (this.initiallyVisible)
		{
			this.visible = true;
            if (labelComponent != null)
			{
                labelComponent.alpha = 1.0f;
			}
            if (spriteComponent != null)
            {
                spriteComponent.alpha = 1.0f;
            }
			
		}
		else
		{
			this.visible = false;
            if (labelComponent != null)
			{
                labelComponent.alpha = 0.0f;
			}
            if (spriteComponent != null)
            {
                spriteComponent.alpha = 0.0f;
            }
		}
				
		// A duration of zero or less is replaced by 1 second, and the replacement stays in the
		// field for later enables.
		if (this.visibleDuration <= 0)
		{
			this.visibleDuration = 1;
		}
		if (this.hiddenDuration <= 0)
		{
			this.hiddenDuration = 1;
		}
	}
		
	// Update is called once per frame
	void Update () 
	{
		// At most one flip happens per frame. The timer restarts from the current time, so a late
		// frame makes that phase longer instead of shortening the next one.
		if (this.visible && Time.realtimeSinceStartup - this.startDate > this.visibleDuration)
		{
            if (labelComponent != null)
			{
                labelComponent.alpha = 0;
			}
            if (spriteComponent != null)
            {
                spriteComponent.alpha = 0;
            }

            this.visible = false;
            this.startDate = Time.realtimeSinceStartup;
		}
		else if (!this.visible && Time.realtimeSinceStartup - this.startDate > this.hiddenDuration)
		{
            if (labelComponent != null)
			{
                labelComponent.alpha = 1;
			}
            if (spriteComponent != null)
            {
                spriteComponent.alpha = 1;
            }			
			
            this.visible = true;
            this.startDate = Time.realtimeSinceStartup;
		}
	}
}
