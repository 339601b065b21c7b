// Replaces Photon PUN: SceneManagerHelper, the name of the loaded scene.
public class SceneManagerHelper
{
	public static string ActiveSceneName
	{
		get { return UnityEngine.Application.loadedLevelName; }
	}
}
