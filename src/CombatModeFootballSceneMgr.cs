/*
 * Keeps the football scene's inspector references and hands out one lazily created copy of the
 * ball and of each effect prefab, returning null for an unset prefab. Init must come before
 * GetFootball and the audio calls, because it stores the trigger callback that the ball receives
 * and creates the shared AudioSource.
 */
using UnityEngine;
using System;

public class CombatModeFootballSceneMgr : MonoBehaviour {
    /// <summary>
    /// Stored so the ball, which is created later, gets the same callback as the scene triggers.
    /// </summary>
    public Action<PhysicsTrigger, SceneObjectTrigger, Collider> onTrigger;

    public SceneObjectTrigger[] triggers;
    public AudioClip[] clips;
    public GameObject football;
    public GameObject doorguideFx;
    public GameObject winFx;
    public GameObject loserFx;
    public GameObject redfoot;
    public GameObject bluefoot;
    public GameObject goldfoot;
    GameObject mWinFx;
    GameObject mLoserFx;
    GameObject mredfoot;
    GameObject mbluefoot;
    GameObject mgoldfoot;
    GameObject mDoorguideFx;

    SceneFootballTrigger mFootball;
    AudioSource mSource;
    /// <summary>
    /// Speed bonus that the football mode applies while the local player stands on a pad.
    /// </summary>
    public float speedAddtion = 1.2f;

    /// <summary>
    /// Like every getter below: null when the prefab is unset, otherwise one copy is created on
    /// first use and cached. Unity's null check makes a destroyed copy count as missing, so a new
    /// one is created.
    /// </summary>
    public GameObject GetWinFx() {
        if(winFx == null) {
            return null;
        }
        if(mWinFx == null) {
            mWinFx = Instantiate(winFx) as GameObject;
        }
        return mWinFx;
    }

    public GameObject GetDoorGuide() {
        if(doorguideFx == null) {
            return null;
        }
        if(mDoorguideFx == null) {
            mDoorguideFx = Instantiate(doorguideFx) as GameObject;
        }
        return mDoorguideFx;
    }

    public GameObject GetLoseFx() {
        if (loserFx == null) {
            return null;
        }
        if (mLoserFx == null) {
            mLoserFx = Instantiate(loserFx) as GameObject;
        }
        return mLoserFx;
    }

    public GameObject GetRedFootFx() {
        if (redfoot == null) {
            return null;
        }
        if (mredfoot == null) {
            mredfoot = Instantiate(redfoot) as GameObject;
        }
        return mredfoot;
    }

    public GameObject GetBlueFootFx() {
        if (bluefoot == null) {
            return null;
        }
        if (mbluefoot == null) {
            mbluefoot = Instantiate(bluefoot) as GameObject;
        }
        return mbluefoot;
    }

    public GameObject GetGoldFootFx() {
        if (goldfoot == null) {
            return null;
        }
        if (mgoldfoot == null) {
            mgoldfoot = Instantiate(goldfoot) as GameObject;
        }
        return mgoldfoot;
    }

    public SceneFootballTrigger GetFootball() {
        if (mFootball == null) {
            GameObject item = Instantiate(football) as GameObject;
            if (item != null) {
                // Instantiate adds "(Clone)" to the name, so the prefab name is restored. The
                // football mode compares collider names against "Football".
                item.name = football.name;
                mFootball = item.GetComponent<SceneFootballTrigger>();
                mFootball.Init(onTrigger);
            }
        }
        return mFootball;
    }

    public void PlayerWinnerAudio( bool active ) {
        // Clip index 1 needs at least two clips. Any false or failing call stops the shared
        // source, which cuts off the whistle too.
        if (active && clips != null && clips.Length > 1) {
            this.mSource.clip = clips[1];
            this.mSource.Play();
        } else {
            this.mSource.Stop();
        }
    }

    public void PlayerLoserAudio( bool active ) {
    }

    public void PlayerWhistleAudio( bool active ) {
        // Clip index 2 needs at least three clips.
        if (active && clips != null && clips.Length > 2) {
            this.mSource.clip = clips[2];
            this.mSource.Play();
        } else {
            this.mSource.Stop();
        }
    }

    public void Init(Action<PhysicsTrigger, SceneObjectTrigger, Collider> onTrigger) {
        this.onTrigger = onTrigger;
        for (int i = 0; i < triggers.Length; i++) {
            if (triggers[i] != null) {
                triggers[i].Init(onTrigger);
            }
        }
        if( this.mSource == null) {
            // Only one AudioSource is added to CombatAudio's object, even if Init runs again.
            this.mSource = CombatAudio.Inst.gameObject.AddComponent<AudioSource>();
        }
    }

    /// <summary>
    /// Calling each getter creates a missing copy before hiding it, so every effect whose prefab is
    /// set exists afterward.
    /// </summary>
    public void Inactive() {
        if( this.GetWinFx() != null) {
            this.GetWinFx().SetActive( false );
        }

        if (this.GetLoseFx() != null) {
            this.GetLoseFx().SetActive( false );
        }

        if (this.GetDoorGuide() != null) {
            this.GetDoorGuide().SetActive( false );
        }

        if (this.GetBlueFootFx() != null) {
            this.GetBlueFootFx().SetActive(false);
        }

        if (this.GetRedFootFx() != null) {
            this.GetRedFootFx().SetActive(false);
        }

        if (this.GetGoldFootFx() != null) {
            this.GetGoldFootFx().SetActive(false);
        }
    }

    /// <summary>
    /// Editor menu that fills triggers with every SceneObjectTrigger in the scene. The football
    /// mode reads entries 0, 2, 3 and 4 by position, so their order after fetching matters.
    /// </summary>
    [ContextMenu("Fetch Scene Objects")]
    void Fetch() {
        triggers = GameObject.FindObjectsOfType<SceneObjectTrigger>();
    }
}
