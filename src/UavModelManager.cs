/*
 * Holds a UAV model's effect attach points and plays its animation effects. Start caches the
 * transform and Animator and spawns the jet, tail and boost effects under their attach points. It
 * then shows or hides child particle systems by the saved quality setting. SetState parks the
 * boost effects while idle and restores them while running. Event, called from animation events,
 * plays the sound and effect set for the current animator state.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Combat.SkinMgr;
using Combat.Enum;

public class UavModelManager : MonoBehaviour
{
    public AnimatorItem[] Items;
    public SkinnedMeshRenderer SkinRender;
    public GameObject FirePoint;
    public Transform[] PenSheQi;
    public Transform[] Weiqi;
    public GameObject Weiqi_tx;
    public GameObject PenSheQi_tx;
    public GameObject JiaSu_tx;
    protected GameObject _fx;
    private readonly List<GameObject> _fxList = new List<GameObject>();

    private Animator _animator;

    [Serializable]
    public class AnimatorItem
    {
        public string AnimaName;
        public GameObject FxPrefab;
        [NonSerialized]
        public GameObject Fx;
        public AudioClip Sound;
        public Vector3 FxLocalpos;
    }

    private Transform _self;
    public Transform self
    {
        get { return _self; }
    }

    public Vector3 position
    {
        get
        {
            // Falls back to the component's own transform before Start has cached _self.
            if (_self == null)
                return transform.position;
            return _self.position;
        }
    }

    private void Start()
    {
        _self = transform;
        _animator = GetComponent<Animator>();

        if (PenSheQi_tx != null)
        {
            for (int i = 0; i < PenSheQi.Length; i++)
            {
                GameObject go = Instantiate(PenSheQi_tx) as GameObject;
                go.transform.parent = PenSheQi[i];
                go.transform.localPosition = Vector3.zero;
                go.transform.localRotation = Quaternion.identity;
                go.transform.localScale = Vector3.one;
            }
        }

        if (Weiqi_tx != null)
        {
            for (int i = 0; i < Weiqi.Length; i++)
            {
                GameObject go = Instantiate(Weiqi_tx) as GameObject;
                go.transform.parent = Weiqi[i];
                go.transform.localPosition = Vector3.zero;
                go.transform.localRotation = Quaternion.identity;
                go.transform.localScale = Vector3.one;

                if (JiaSu_tx != null)
                {
                    // With several tail points, each new boost instance replaces _fx. Every
                    // instance is also kept in _fxList so SetState moves all of them.
                    _fx = Instantiate(JiaSu_tx) as GameObject;
                    _fxList.Add(_fx);
                    _fx.transform.parent = Weiqi[i];
                    _fx.transform.localPosition = Vector3.zero;
                    _fx.transform.localRotation = Quaternion.identity;
                    _fx.transform.localScale = Vector3.one;
                }
            }
        }

        // Quality defaults to 1 when unset, and any other value deactivates every child particle
        // system. Effects spawned above are included when their attach points are children of this
        // object.
        bool ishigh = PlayerPrefs.GetInt(SystemSetStaticData.QualityPrefs, 1) == 1;
        ParticleSystem[] particleSystems = transform.GetComponentsInChildren<ParticleSystem>();
        if (particleSystems != null)
            particleSystems.ToList().ForEach(x => 
                {
                    if (x != null)
                        x.gameObject.SetActive(ishigh);
                });
    }

    public void SetState(AnimaName state)
    {
        // _fx is non-null only when a boost effect was created, so models without one skip this.
        // States other than Run and Idle leave the positions unchanged.
        if (_fx != null)
        {
            if (state == AnimaName.Run)
            {
                SetFxPosition(Vector3.zero);
            }
            else if (state == AnimaName.Idle)
            {
                // Idle moves every boost effect to -99999 on each local axis, out of view, rather
                // than deactivating it.
                SetFxPosition(Vector3.one*-1*99999);
            }
        }
    }

    private void SetFxPosition(Vector3 pos)
    {
        for (int i = 0; i < _fxList.Count; i++)
            if (_fxList[i] != null)
                _fxList[i].transform.localPosition = pos;
    }

    /// <summary>
    /// A null argument plays each Items entry whose AnimaName matches the current state on layer 0.
    /// A non-null argument plays only if it is an AudioClip, and other objects are ignored.
    /// </summary>
    private void Event(UnityEngine.Object obj)
    {
        if (obj == null)
        {
            AnimatorStateInfo asi = _animator.GetCurrentAnimatorStateInfo(0);
            for (int i = 0; i < Items.Length; i++)
            {
                AnimatorItem item = Items[i];
                if (item == null)
                    continue;

                if (asi.IsName(item.AnimaName))
                {
                    //播放音效，但是不创建实例
                    if (item.Sound != null)
                    {
                        AudioSource.PlayClipAtPoint(item.Sound, position);
                    }

                    // The effect is created once per item, parented to the model at FxLocalpos,
                    // and reused on later events.
                    if (item.Fx == null && item.FxPrefab != null)
                    {
                        item.Fx = Instantiate(item.FxPrefab) as GameObject;
                        item.Fx.transform.parent = self;
                        item.Fx.transform.localRotation = Quaternion.identity;
                        item.Fx.transform.localPosition = item.FxLocalpos;
                    }
                    
                    if (item.Fx != null)
                    {
                        // Turning it off and on restarts the effect even when it is already
                        // active.
                        item.Fx.SetActive(false);
                        item.Fx.SetActive(true);
                    }
                }
            }
        }
        else
        {
            AudioClip clip = obj as AudioClip;
            if (clip != null)
            {
                AudioSource.PlayClipAtPoint(clip, position);
            }
        }
    }

    private void CloseEvent()
    {

    }
}
