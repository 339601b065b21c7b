/*
 * Maps AnimState values to Animator state hashes through one static dictionary. Init fills it once
 * with Animator.StringToHash of each listed state's lower-cased enum name. GetAnimatorHash looks
 * the state up and falls back to the hash for None. Init must run first, because on an empty
 * dictionary the fallback lookup of None throws KeyNotFoundException.
 */
using UnityEngine;
using Combat.Enum;
using System.Collections.Generic;

namespace Combat.Controller.AnimatorStateMachine
{
	public class AnimatorHash   {

        /// <summary>
        /// Static, so one table is shared by every caller in the process.
        /// </summary>
        static Dictionary<AnimState, int> _dic = new Dictionary<AnimState, int>();

        public static int GetAnimatorHash(AnimState state)
        {
            // For an unmapped state, the miss is logged and None's hash is returned instead of
            // throwing.
            if (_dic.ContainsKey(state)) return _dic[state];
            Debug.Log(string.Format("[ AnimatorStateMachine AnimatorHash {0} ]", state));
            return _dic[AnimState.None];
        }

        public static void Init()
        {
            // Makes repeated Init calls no-ops; without this, Dictionary.Add would throw on the
            // duplicate keys.
            if (_dic.Count > 0)
            {
                return;
            }
            // The Animator controller's state names must equal the lower-cased enum names; for
            // example, AnimState.TakeIn hashes "takein". Only the states added below get their own
            // hash, and every other state resolves to None.
            _dic.Add(AnimState.None,        Animator.StringToHash(AnimState.None.ToString().ToLower()));
            _dic.Add(AnimState.Idle,        Animator.StringToHash(AnimState.Idle.ToString().ToLower()));
            _dic.Add(AnimState.TakeIn,      Animator.StringToHash(AnimState.TakeIn.ToString().ToLower()));
            _dic.Add(AnimState.Show,        Animator.StringToHash(AnimState.Show.ToString().ToLower()));
  
            _dic.Add(AnimState.Fire2, Animator.StringToHash(AnimState.Fire2.ToString().ToLower()));
            _dic.Add(AnimState.Fire2In, Animator.StringToHash(AnimState.Fire2In.ToString().ToLower()));
            _dic.Add(AnimState.Fire2Out, Animator.StringToHash(AnimState.Fire2Out.ToString().ToLower()));
            _dic.Add(AnimState.Fire2Loop0, Animator.StringToHash(AnimState.Fire2Loop0.ToString().ToLower()));
            
            _dic.Add(AnimState.Form1,       Animator.StringToHash(AnimState.Form1.ToString().ToLower()));
            _dic.Add(AnimState.Form1End,    Animator.StringToHash(AnimState.Form1End.ToString().ToLower()));

            _dic.Add(AnimState.Reload, Animator.StringToHash(AnimState.Reload.ToString().ToLower()));
            _dic.Add(AnimState.ReloadIn, Animator.StringToHash(AnimState.ReloadIn.ToString().ToLower()));
            _dic.Add(AnimState.ReloadOut, Animator.StringToHash(AnimState.ReloadOut.ToString().ToLower()));
            _dic.Add(AnimState.ReloadLoop0, Animator.StringToHash(AnimState.ReloadLoop0.ToString().ToLower()));
            _dic.Add(AnimState.ReloadLoop1, Animator.StringToHash(AnimState.ReloadLoop1.ToString().ToLower()));
            _dic.Add(AnimState.ReloadLoop2, Animator.StringToHash(AnimState.ReloadLoop2.ToString().ToLower()));

            _dic.Add(AnimState.Fire1, Animator.StringToHash(AnimState.Fire1.ToString().ToLower()));
            _dic.Add(AnimState.Fire1In, Animator.StringToHash(AnimState.Fire1In.ToString().ToLower()));
            _dic.Add(AnimState.Fire1Out, Animator.StringToHash(AnimState.Fire1Out.ToString().ToLower()));
            _dic.Add(AnimState.Fire1Loop0, Animator.StringToHash(AnimState.Fire1Loop0.ToString().ToLower()));
            _dic.Add(AnimState.Fire1Loop1, Animator.StringToHash(AnimState.Fire1Loop1.ToString().ToLower()));
            _dic.Add(AnimState.Fire1Loop2, Animator.StringToHash(AnimState.Fire1Loop2.ToString().ToLower()));
        }
    }

}
