/*
 * Holds an empty behaviour and one that, on Start, loads the Resources texture at path into this
 * object's UITexture.
 */
using UnityEngine;

public class GlodRanageHandeln : MonoBehaviour
{
    void Start()
    {
       
    }
    void Update()
    {

    }
}
public class LoadResourcesTxu:MonoBehaviour
{
    public string path;
    private void Start()
    {
        UITexture txu= GetComponent<UITexture>();
        if (txu != null)
        {
            txu.mainTexture= Resources.Load<Texture>(path);
        }
    }
}
