/*
 * Drives a FightAnimtor from a debug window. Awake sets it up with the object's legacy animation,
 * Update ticks it every frame, and the window's buttons fire or play the Reload clip.
 */
using UnityEngine;
using Fighting;

public class AnimTest : MonoBehaviour {
    private float time = 0;
    public FightAnimtor animator = new FightAnimtor();
    public float fspeed = 265;

    void Awake() {
        animator.Init(animation, null, null);
    }

    // Update is called once per frame
    void Update() {
        animator.Update();
    }

    void OnGUI() {
        GUI.Window(0, new Rect(10, 10, 300, 400), Window, "window");
    }

    void Window(int id) {
        if (GUILayout.RepeatButton("fire")) {
            time += Time.deltaTime;
            // While fire is held, time adds up frame deltas, and Fire runs once the total passes
            // fspeed milliseconds. With 265 that is about every 0.265 s.
            if (time > fspeed * 0.001f) {
                time = 0;
                animator.Fire();
            }
        }

        if (GUILayout.RepeatButton("reload")) {
            animation.Play("Reload");
        }
        if (GUILayout.Button("Atan")) {
            new Vector2(1, 0.1f).Normalize();
        }
    }
}
