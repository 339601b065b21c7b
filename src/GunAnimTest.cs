/*
 * A debug window for trying gun animations: the text field picks a weapon name, InitGun activates
 * that weapon's model under gunroot, and the buttons play named clips on its Animation.
 */
using UnityEngine;

public class GunAnimTest : MonoBehaviour
{
    Animation animCur;
	
    public GameObject gunroot;

    string strWponName = "awp";

	public GunAnimTest()
	{
	}

    void Awake()
    {
        
    }

    void Update()
    {


    }

    void OnGUI()
    {
        // Called for each GUI event, so the window is rebuilt every frame.
        GUI.Window(0, new Rect(10, 10, 300, 400),Window, "window");
    }

    void Window(int id)
    {
        // RepeatButton returns true on every frame the button is held, so holding replays the
        // clip.
        if (GUILayout.RepeatButton("Idle"))
        {
            PlayAnim("Idle");
        }
        if (GUILayout.RepeatButton("TakeIn"))
        {
            PlayAnim("TakeIn");
        }
        if (GUILayout.RepeatButton("Fire"))
        {
            PlayAnim("Fire0");
        }
        if (GUILayout.RepeatButton("Reload"))
        {
            PlayAnim("Reload");
        }

        strWponName = GUILayout.TextField(strWponName);

        if (GUILayout.RepeatButton("InitGun"))
        {
            InitGun(strWponName);
        }
    }

    void PlayAnim(string animName)
    {
        if (animCur != null)
        {
            animCur.Play(animName);
        }
    }

    /// <summary>
    /// Hides the previous weapon before showing the child named "fbx_" plus the name, e.g.
    /// "fbx_awp".
    /// </summary>
    void InitGun(string name)
    {
        if (animCur != null)
        {
            animCur.gameObject.SetActive(false);
        }
        GameObject tempObj = GTool.GetGameObjectInChildByPathSimple(gunroot, "fbx_" + name);
        tempObj.SetActive(true);
        animCur = tempObj.animation;
    }

}
