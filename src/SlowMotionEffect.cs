/*
 * Toggles slow motion with the Q key by scaling game time and every audio source's pitch together,
 * and shows the current state in a box near the top-right corner. With the default slowTimeTo of
 * 0.5, time runs at half speed, sounds play at half pitch and physics steps every 0.005 seconds.
 */
using UnityEngine;

[AddComponentMenu("Game Effect/Slow Motion")]

public class SlowMotionEffect : MonoBehaviour
{   
    public bool slowMotion;
           
    public GUISkin guiSkin;

    public float slowTimeTo = 0.5f;

    [HideInInspector]
    public AudioSource[] audios;
             
    void Update()
    {
        // Ignores input while time is nearly stopped, so pressing Q cannot override a pause.
        if(Time.timeScale < 0.01f)
            return;

        if(Input.GetKeyDown(KeyCode.Q))
        {
            slowMotion = !slowMotion;

            if(slowMotion)
            {
                // Found anew on each toggle, so audio sources created since the last toggle are
                // included.
                audios = (AudioSource[])FindObjectsOfType(typeof(AudioSource));
                
                for (int i = 0; i < audios.Length; i++)
                {
                    audios[i].pitch = slowTimeTo;
                }
                
                Time.timeScale = slowTimeTo;
                Time.fixedDeltaTime = 0.005f;
            }
            else
            if(!slowMotion && Time.deltaTime != 1.0f)
            {
                audios = (AudioSource[])FindObjectsOfType(typeof(AudioSource));
                
                for (int i = 0; i < audios.Length; i++)
                {
                    audios[i].pitch = 1.0f;
                }
                
                Time.timeScale = 1.0f;
                Time.fixedDeltaTime = 0.02f;
            }
        }
    }
           
    void OnGUI()
    {
        GUI.skin = guiSkin;
        GUI.color = new Color(1,1,1,0.8f);
        GUI.Box(new Rect(Screen.width - 205, 60, 200, 30), "Slow Mo: " + slowMotion.ToString());                           
    }
}
