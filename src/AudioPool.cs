/*
 * Keeps named sets of standby, hit, die and attack sound clips, configured in the Inspector, and
 * returns one clip picked at random from a set by name. Awake copies the serialized array into a
 * dictionary keyed by each element's name and then drops the array, so lookups work only after
 * Awake has run. The static Inst property finds the scene object named "__AudioPool" on first use
 * and caches its component. An unknown name or an empty clip array gives null.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using ICSharpCode.SharpZipLib.Zip;

public class AudioPool : MonoBehaviour
{
    private static AudioPool mInst;
    private Dictionary<string, Element> dic = new Dictionary<string, Element>();
    public Element[] array;
    [Serializable]
    public class Element
    {
        public string name = "Element";
        public AudioClip[] standby;
        public AudioClip[] hit;
        public AudioClip[] die;
        public AudioClip[] attack;
        public AudioClip GetStandby()
        {
            if (standby.Length == 0)
            {
                return null;
            }
            // The integer overload of Random.Range excludes its upper bound, so three clips give
            // index 0, 1 or 2.
            return standby[UnityEngine.Random.Range(0, standby.Length)];
        }
        public AudioClip GetHit()
        {
            if (hit.Length == 0)
            {
                return null;
            }
            return hit[UnityEngine.Random.Range(0, hit.Length)];
        }
        public AudioClip GetDie()
        {
            if (die.Length == 0)
            {
                return null;
            }
            return die[UnityEngine.Random.Range(0, die.Length)];
        }
        public AudioClip GetAttack()
        {
            if (attack.Length == 0)
            {
                return null;
            }
            return attack[UnityEngine.Random.Range(0, attack.Length)];
        }
    }

    public static AudioPool Inst
    {
        get
        {
            if (mInst == null)
            {
                mInst = GameObject.Find("__AudioPool").GetComponent<AudioPool>();
            }
            return mInst;
        }
    }

    public void Awake()
    {
        int i = 0;
        int len = array.Length;
        while (i < len)
        {
            // Dictionary.Add throws on a duplicate key, so two elements with the same name stop
            // the loop at the second one.
            dic.Add(array[i].name, array[i]);
            i++;
        }
        // The dictionary now holds every element, so the array reference is no longer needed.
        array = null;
    }

    public AudioClip GetStandby(string name)
    {
        if (!dic.ContainsKey(name))
        {
            return null;
        }
        return dic[name].GetStandby();
    }
    public AudioClip GetHit(string name)
    {
        if (!dic.ContainsKey(name))
        {
            return null;
        }
        return dic[name].GetHit();
    }
    public AudioClip GetDie(string name)
    {
        if (!dic.ContainsKey(name))
        {
            return null;
        }
        return dic[name].GetDie();
    }
    public AudioClip GetAttack(string name)
    {
        if (!dic.ContainsKey(name))
        {
            return null;
        }
        return dic[name].GetAttack();
    }
}
