/*
 * Cycles a UITexture through an array of textures, advancing one frame each time the accumulated
 * time passes speed seconds. When looping it restarts; otherwise playback stops after wrapping
 * back to the first frame.
 */
using UnityEngine;

public class TextureAnimation : MonoBehaviour {
    public Texture[] TextureAll;
    public bool loop=true;
    public float speed = 0.01f;
    UITexture curtexture;
    bool isRunning;
    float timer;
    int index;
	// Use this for initialization
	void Start () {
        curtexture = GetComponent<UITexture>();
        if(loop)
            PlayAnimation();
	}
	
	// Update is called once per frame
	void Update () {
        if (isRunning)
            play();
	}
    /// <summary>
    /// Needs curtexture, which Start fetches, so call it after Start.
    /// </summary>
    public void PlayAnimation() { isRunning = true; reset(); }
    void play()
    {
        if (TextureAll == null | TextureAll.Length < 1)
            return;
        timer += Time.deltaTime;
        // At the default 0.01 and 60 fps, each frame's delta exceeds speed, so one texture
        // advances per frame.
        if (timer > speed)
        {
            timer = 0;
            if (index < TextureAll.Length - 1)
                index++;
            else
            {
                index = 0;
                if (!loop)
                    isRunning = false;
            }
            curtexture.enabled = false;
            curtexture.mainTexture = TextureAll[index];
            curtexture.enabled = true;
        }

    }
    public void reset()
    {
        timer = 0;
        index = 0;
        curtexture.mainTexture = TextureAll[0];
    }
}
