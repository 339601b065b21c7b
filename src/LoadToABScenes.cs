/*
 * Loads a scene asset bundle from a folder in the project root when a button is pressed, then
 * loads the scene it holds.
 */
using UnityEngine;
using System.Collections;
using System.IO;

public class LoadToABScenes : MonoBehaviour {
    public string dir = "BuildPipleline\\Scenes\\";
    public string path = "Map Awp.assetbundle";
    void Start()
    {
    
    }

    void OnGUI()
    {
        if(GUILayout.Button(" to Scene"))
        {
            // Removing "Assets" from the data path leaves the project folder, e.g.
            // "<project>/Assets" becomes "<project>/" followed by dir and path.
            string strPath = Application.dataPath.Replace("Assets", string.Empty) + dir + path;
            strPath = strPath.Replace('/', Path.DirectorySeparatorChar);
            if (File.Exists(strPath))
            {
                StartCoroutine(WaitWWW(strPath));
            }
        }
    }

    IEnumerator WaitWWW(string path)
    {
        // Version 1 lets a cached copy of the bundle be reused.
        WWW download = WWW.LoadFromCacheOrDownload("file:///" + path, 1);

        yield return download;

        if (download.error != null)
        {
            Debug.LogError(download.error);
            yield break;
        }
        // Holding the bundle loaded makes its scene available to LoadLevelAsync by name.
        AssetBundle bundle = download.assetBundle;
        Application.LoadLevelAsync("Map Awp");
    }
}
