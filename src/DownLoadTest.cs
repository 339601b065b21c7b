/*
 * Downloads one image from a fixed web address when the object starts. In OnGUI it shows the
 * progress as a percentage, then draws the image at its own size.
 */
using System.Collections;
using UnityEngine;
using System.IO.Compression;

public class DownLoadTest : MonoBehaviour
{
    private WWW www;
    private Texture image;
    private string path;

    // Use this for initialization
    IEnumerator Start()
    {
        www = new WWW("http://imgsrc.baidu.com/forum/wh%3D327%2C224/sign=5a89727a9b504fc2a20ab806d7eacb23/e5bf1b4c510fd9f9a28dab1b252dd42a2934a4f5.jpg");
        yield return www;
        WWWForm form = new WWWForm();
    }

    // Update is called once per frame
    void Update()
    {

    }

    void OnGUI()
    {
        GUI.Label(new Rect(0, 0, 100, 50), (www.progress * 100).ToString() + "/100");
        // The texture is taken once, on the first frame with progress 1, and reused afterwards.
        if (www.progress == 1)
        {
            if (image == null)
                image = www.texture;
            GUI.DrawTexture(new Rect(0, 100, image.width, image.height), image);
        }
    }
}
