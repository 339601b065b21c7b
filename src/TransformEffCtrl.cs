/*
 * Each frame, steps its TranslateEff and RotateEff when they are set; Start caches the Transform
 * that the effects read in Init.
 */
using UnityEngine;

public class TransformEffCtrl : MonoBehaviour 
{
    public TranslateEff TranslateEff;
    public RotateEff RotateEff;
    public Transform Trans;

	// Use this for initialization
    void Start()
    {
        Trans = GetComponent<Transform>();
    }
	// Update is called once per frame
	void Update () 
    {
        if (TranslateEff != null)
            TranslateEff.Update();
        if (RotateEff != null)
            RotateEff.Update();
	}
}
