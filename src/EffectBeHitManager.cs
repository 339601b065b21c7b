/*
 * Plays a hit-direction effect. It turns the child "GameObject" pivot to the given Z angle and
 * restarts the alpha tweens on its "Sprite" and on the "Texture" background. Update deactivates
 * the whole object once the sprite's UITexture alpha reaches 0.
 */
using UnityEngine;
public class EffectBeHitManager : BaseWin
{
	private Transform m_tranform;	
	//UI Events
	private GameObject effectSprite;
    private TweenAlpha vA;
    private TweenAlpha vBg;

    public float _vRotationZ = 0;
    private GameObject vobj;
	
	// Use this for initialization
	void Start ()
    {
		//初始化
		m_tranform = transform;
        vobj = getGameObjForEvent(m_tranform, "GameObject");
		effectSprite = getGameObjForEvent(vobj.transform,  "Sprite");
        vA = effectSprite.GetComponent<TweenAlpha>();
        vBg = getGameObjForEvent(m_tranform, "Texture").GetComponent<TweenAlpha>();
        // A SetRotation call made before Start only stores the angle, because vobj and the tweens
        // are still null. The stored angle is applied here.
        SetRotation(_vRotationZ);
	}
	
	// Update is called once per frame
	void Update ()
    {
        // This requires the Sprite child to carry a UITexture.
        if (effectSprite && effectSprite.GetComponent<UITexture>().alpha ==0)
        {
            this.gameObject.SetActive(false);
        }		        
	}
    //设置角度
    public void SetRotation(float vRotationZ)
    {
        _vRotationZ = vRotationZ;
        if (vobj != null) 
        {
            // Resetting to identity before Rotate makes the angle absolute instead of adding to
            // the last one.
            vobj.transform.localRotation = Quaternion.identity;
            vobj.transform.Rotate(Vector3.forward, _vRotationZ, Space.Self);
        }
        if (vA != null)
        {
            vA.ResetToBeginning();
            vA.Play();
        }
        if (vBg != null)
        {
            vBg.ResetToBeginning();
            vBg.Play();
        }
    }
}
