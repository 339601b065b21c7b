using UnityEngine;
[AddComponentMenu("Game Effect/Frames Per Second")]

public class FramesPerSecond : MonoBehaviour
{ 
    public float updateInterval = 0.5f;
    public GUISkin guiStyle;

    private float accum; // FPS accumulated over the interval
    private int frames; // Frames drawn over the interval
    private float timeleft; // Left time for current interval
    public string fps;

    void Start()
    {
        timeleft = updateInterval;
        Destroy(gameObject);
    }

    void Update()
    {
        timeleft -= Time.deltaTime;
        // Adds each frame's own rate, scaled by timeScale. For example, 30 frames of 1/60 s at
        // timeScale 1 give 1800 / 30 = 60. At timeScale 0.5 the reading halves.
        accum += Time.timeScale / Time.deltaTime;
        ++frames;
    
        // Interval ended - update GUI text and start new interval
        if( timeleft <= 0.0 )
        {
            fps = "" + (accum/frames).ToString("f2");
            timeleft = updateInterval;
            accum = 0.0f;
            frames = 0;
        }
    }
    void OnGUI()
    {
        GUI.skin = guiStyle;
        // Offsets scale with screen height using integer division. At height 640 the label sits
        // 100 pixels from the right and from the top.
        GUI.Label(new Rect(Screen.width - Screen.height * 100 / 640, Screen.height * 100 / 640, 60, 30), fps);
    }
}
