/*
 * On Awake, indexes each material in texs by name so SwapShowTex can switch the particle system's
 * material by name; unknown names are ignored.
 */
using UnityEngine;
using System.Collections.Generic;

public class RoundWinparticleSwapTex :MonoBehaviour{
	public ParticleSystem swapTex;
	public Material[] texs;
	Dictionary<string,Material> _dic = new Dictionary<string, Material>();
	
	void Awake(){
		int len = texs.Length;
		while(--len > -1){
			// Dictionary.Add throws if two materials share a name.
			_dic.Add(texs[len].name,texs[len]);
		}
	}
	
	void Update(){
		
	}
	
	public void SwapShowTex(string showname){
		 
		if(_dic.ContainsKey(showname)){
			swapTex.renderer.material = _dic[showname];
		}
	}
}
