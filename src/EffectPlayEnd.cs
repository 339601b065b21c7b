/*
 * destroy() acts only on its first call, guarded by _isHandle. It plays the crosshair sound and
 * starts a coroutine that spawns cloneItem where this object is, hides this object and broadcasts
 * the guide kill message.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using Broadcast;

public class EffectPlayEnd : MonoBehaviour {
	public Transform cloneItem;
	
	private Transform _parse;
	private bool _isHandle = true;
	
	public void destroy(){
		if(_isHandle){
			_isHandle = false;
			AudioClip clip = (AudioClip)AssetCache.Inst.LoadAsset(
                AssetType.AUDIO, "crosshair");
			CombatAudio.Inst.Play(SoundType.EFFECT_SOUND, clip);
			StartCoroutine(PlayerEffectEnd());
		}

	}
	
	IEnumerator PlayerEffectEnd(){
		Transform tran = Instantiate(cloneItem) as Transform;
		// The clone has no parent yet, so its local position is its world position; assigning
		// parent afterwards keeps that world position.
		tran.localPosition = transform.position;
		tran.localScale = transform.localScale;
		tran.parent = transform.root;
		
		gameObject.SetActive(false);
        BroadcastMsg.Instance.Broadcast(GUIDE_MSG.GUIDE_KILL_DATA.ToString());
		
		yield return new WaitForSeconds(5);
		Destroy(gameObject);
	} 
}
