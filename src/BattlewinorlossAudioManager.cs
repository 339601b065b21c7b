/*
 * Plays the first clip of _clips on this object's audio source for a win, the second otherwise.
 */
using UnityEngine;

public class BattlewinorlossAudioManager : MonoBehaviour {

	public AudioClip[] _clips;
	void Start () {
	
	}
	
	void Update () {
	
	}

	public void Play(bool isWin)
	{
		int index = isWin ? 0 : 1;
		this.gameObject.audio.clip = _clips[index];
		this.gameObject.audio.Play();	
	}
}
