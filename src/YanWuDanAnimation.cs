/*
 * Billboard smoke puff: each frame it faces the camera and rolls steadily. It grows from zero to
 * Scale over about _totalTime seconds, then shrinks back between 10 and 13 seconds of run time.
 * Without an assigned camera, it uses the scene camera of the first fight controller.
 */
using UnityEngine;
using Combat.Controller;

public class YanWuDanAnimation : MonoBehaviour 
{
	public Transform CamTrans;

    private float _totalTime = 1.5f;
    private Transform _self = null;
    private float _runTime = 0;
    private float _offset = 0;
    public float Scale = 10f;
    private float _localScale = 0;
    private bool _small = false;
    private float _angle = 0;
	
	void Start () 
	{
        _self = transform;
		if(CamTrans == null)
        {
            CamTrans = (Combat.CombatTool.first as FightController).look.scenecamera.transform;
        }
	}
	
	void Update () 
	{
        this.transform.LookAt(CamTrans);
        _runTime += Time.deltaTime;
        // LookAt resets the rotation each frame, so adding the accumulated _angle gives a steady
        // roll of 5 degrees per second.
        _angle += Time.deltaTime * 5;
        transform.localRotation = Quaternion.Euler(transform.localEulerAngles.x, transform.localEulerAngles.y, transform.localEulerAngles.z + _angle);
        if (!_small && this.transform.localScale.x < Scale)
        {
            this.transform.localScale = Vector3.one * _localScale;
            // The growth rate is (Scale - 1) / _totalTime per second, e.g. Scale 10 grows 6 units
            // per second; the applied scale lags the counter by one frame.
            _offset = (Scale - 1) / _totalTime * Time.deltaTime;
            _localScale += _offset;
        }
        else
        {
            // The shrink rate is Scale / 2.5 per second, e.g. 4 per second for Scale 10, so the
            // puff reaches zero about 2.5 s into the window; after 13 s the scale stays where it
            // is.
            if(_runTime > 10 && _runTime <= 13)
            {
                // A negative counter from the last decrement is clamped so the applied scale never
                // goes below zero.
                if (_localScale < 0)
                {
                    _localScale = 0;
                }
                _small = true;
                this.transform.localScale = Vector3.one * _localScale;
                _offset = Scale / 2.5f * Time.deltaTime;
                _localScale -= _offset;
            }
        }
	}
}
