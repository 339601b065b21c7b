/*
 * Scene component that publishes itself through the static Instance, set in Awake, and in Start
 * copies its inspector EnableSystem flag to Debuger.EnableLog; DebugString holds prefix strings.
 */
using UnityEngine;

public class DebugerSystem : MonoBehaviour {

    public bool EnableSystem;

    //自定义字符串数组
    [System.Serializable]
    public class DBSystemStr
    {
        public string DBStrBattleSystem = "BattleSystem# ";
        public string DBStrUISystem = "UISystem# ";
    }

    public DBSystemStr DebugString;
    /// <summary>
    /// Holds whichever component ran Awake last, because each Awake overwrites it.
    /// </summary>
    static DebugerSystem instance;

    public static DebugerSystem Instance
    {
        get {return instance; }
    }
    void Awake()
    {
        instance = this;
    }
	// Use this for initialization
	void Start () {

        Debuger.EnableLog = EnableSystem;
    }
}
