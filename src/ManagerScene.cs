/*
 * Switches between scene roots that live in one scene. LoadScene deactivates every root in
 * gobjsSceneRoot, activates the one mapped from the scene name, and points the VR UI controller at
 * that root's UI camera. The static sceneToLoad, which SetDef can change before this object
 * starts, picks the root that Start activates.
 */
using UnityEngine;

public class ManagerScene : MonoBehaviour
{
	public static string sceneToLoad = "AppliccationInit";
	
	public GameObject[] gobjsSceneRoot;
	
	/// <summary>
	/// Set in Awake, so the last instance to wake is the one referenced.
	/// </summary>
	public static ManagerScene Inst;

	public VRCameraManager vrCameraManager;

	private UIVRController uiVRController;

	void Awake ()
	{
		Inst = this;

		// vrCameraManager must be assigned. The controller fetched here is reused by every later
		// LoadScene.
		uiVRController = vrCameraManager.GetUIVRController();
	}

	void Start()
	{
		LoadDef();
	}

	public static void SetDef(string sceneName)
	{
		sceneToLoad = sceneName;
	}

	void LoadDef()
	{
		if (!string.IsNullOrEmpty(sceneToLoad))
		{
			LoadScene(sceneToLoad);
		}
	}

	public void LoadScene(string sceneName)
	{
		sceneToLoad = sceneName;
		for (int i = 0; i < gobjsSceneRoot.Length; i++)
		{
			gobjsSceneRoot[i].SetActive(false);
		}
		// The array order must match SceneNameToIndex. An unknown name gives -1, which is outside
		// the array, and by then every root has already been deactivated.
		GameObject gobj = gobjsSceneRoot[SceneNameToIndex(sceneName)];

		SceneRoot sceneRoot = gobj.GetComponent<SceneRoot>();

		uiVRController.uiCamera = sceneRoot.uicamera;

		if (gobj != null)
		{
			gobj.SetActive(true);
		}
	}
	
	/// <summary>
	/// Names map to 0 to 4 in fixed order. The comparison is exact and case-sensitive.
	/// </summary>
	public int SceneNameToIndex(string sceneName)
	{
		int index = -1;
		if (sceneName.Equals("AppliccationInit"))
		{
			index = 0;
		}
		else if(sceneName.Equals("LoginScence"))
		{
			index = 1;
		}
		else if (sceneName.Equals("LandAndCreateRole"))
		{
		    index = 2;
		}
		else if (sceneName.Equals("MainMenu"))
		{
			index = 3;
		}
		else if (sceneName.Equals("LoadingScenceProgressScence"))
		{
			index = 4;
		}
		
		return index;
	}
}
