/*
 * Controls the particle systems under one weapon effect object. On Start, Init places the object
 * under BoneObject and, for first-person skins, looks up a bone to follow in SkinTool.personDic.
 * It then collects the child particle systems and either plays them (InitiaShow) or stops and
 * deactivates them, and sets their layers. For Fire effects, message 201 from the first-person
 * notifier calls ShotEffect, which activates ShowTypeData. Update then counts down the delay
 * before showing and the lifetime before hiding. While the weapon root is active, Update also
 * copies Follow's pose onto BoneObject every frame.
 */
using UnityEngine;
using Combat;
using System.Collections.Generic;
using Combat.Enum;

public class WeaponEffectItem : MonoBehaviour 
{
    //开火特效通知消息
    private const ushort NoticeShootEffectMsg = 201;
    //当前武器查询消息
    private const ushort CurrWeaponMsg = 21;

    //是否初始化
    private bool _Inited = false;
    //初始化粒子系统的对象数组
    private List<ParticleSystem> ParticleObjects;

    //武器根节点
    public GameObject WeaponRoot;
    //在 CombatTool.firstCache.dummyDic 里面独立出来的节点
    public Transform BoneObject;
    //武器根节点下匹配到的节点
    public Transform Follow;    
    //第一视角还是第三视角
    public WeaponEffectSkinType SkinType;  
    //显示类型 开火出现还是初始化出现，并且有没有持续时间
    public WeaponEffectShowData ShowTypeData;
    //是否自动位置
    public bool AutoPos = true;

    void Awake()
    {
    }


    void Start()
    {
        Init();
    }

    //设置粒子大小
    public void SetParticleSize()
    {
        //获取子物体的所有粒子组件并赋值
        ParticleSystem[] pas = gameObject.GetComponentsInChildren<ParticleSystem>();
        foreach (ParticleSystem obj in pas)
        {
            obj.startSize = obj.startSize*1.375f;
        }
    }

    private void OnEnable()
    {
        // The subscription is made only for First skins, and only if CombatTool.first exists at
        // enable time; OnDisable releases it under the same test.
        if (SkinType == WeaponEffectSkinType.First && CombatTool.first != null)
        {
            CombatTool.first.notify.add<object[]>(NoticeShootEffectMsg, ShotEffect);
        }
    }

    private void OnDisable()
    {
        if (SkinType == WeaponEffectSkinType.First && CombatTool.first != null)
        {
            CombatTool.first.notify.release<object[]>(NoticeShootEffectMsg, ShotEffect);
        }

        // Effects that are not InitiaShow have their timers and flags reset and their particles
        // hidden, so the next enable starts idle.
        if (ShowTypeData.ShowType!=WeaponEffectShowType.InitiaShow)
        {
            ShowTypeData.Init();
            HideEffect();
        }
    }

    void Update ()
    {
        if (ShowTypeData.Active)
        {
            if (ShowTypeData.Playing)
            {
                // Only a positive LifeTime ends playback. A zero or negative LifeTime keeps the
                // effect playing until it is disabled.
                if (ShowTypeData.LifeTime > 0)
                {
                    // The setter clamps the countdown at 0, so the equality test is reached. For
                    // example, a LifeTime of 0.5 reaches 0 once about 0.5 s of frames have passed,
                    // and the effect hides on the following frame.
                    if (ShowTypeData.RealLifeTime == 0)
                    {
                        ShowTypeData.Init();
                        HideEffect();
                    }
                    else
                    {
                        ShowTypeData.RealLifeTime -= Time.deltaTime;
                    }
                }
            }
            else
            {
                // When DelayTime is 0 this branch does nothing; ShotEffect starts playback
                // immediately instead.
                if (ShowTypeData.DelayTime > 0)
                {
                    if (ShowTypeData.RealDelayTime == 0)
                    {
                        ShowTypeData.Playing = true;
                        ShowEffect();
                        if (ShowTypeData.Effect.name == "qztx_M82a1s1")
                        {
                            CombatAudio.Inst.Play(SoundType.Voice, "m82a1s1_cool");
                        }
                    }
                    else
                    {
                        ShowTypeData.RealDelayTime -= Time.deltaTime;
                    }
                }
            }
        }

        if (WeaponRoot != null && WeaponRoot.activeSelf && Follow != null)
        {
            BoneObject.position = Follow.position;
            BoneObject.rotation = Follow.rotation;
        }
    }

    #region 开始特效
    protected virtual void Init()
    {
        // The guard keeps Init to a single run even if a subclass or caller invokes it again.
        if (!_Inited)
        {
            _Inited = true;
#region 将粒子特效放到指定的节点上

#region 位置控制
            if (BoneObject != null)
            {
                // AutoPos keeps the object's world position under the new parent; otherwise its
                // transform is passed to ExpandTools.Reset after reparenting.
                if (AutoPos)
                {
                    Vector3 oldPos = gameObject.transform.position;

                    gameObject.transform.parent = BoneObject;

                    gameObject.transform.position = oldPos;
                }
                else
                {
                    //位置和角度全部置零
                    Vector3 pos = gameObject.transform.position;

                    gameObject.transform.parent = BoneObject;

                    ExpandTools.Reset(gameObject.transform);
                }
            }
#endregion

            if (SkinType == WeaponEffectSkinType.First && CombatTool.first != null)
            {
                // Follow is set only when the current-weapon query returns a component and
                // BoneObject's name is a key in personDic. Otherwise a First skin gets a null
                // Follow, and Update copies no pose.
                MonoBehaviour cv = CombatTool.first.notify.broadcastFun<MonoBehaviour>(CurrWeaponMsg);

                Transform tran = null;

                if (cv != null && BoneObject != null)
                {
                    Dictionary<string, Transform> dic = SkinTool.personDic;
                    if (dic.ContainsKey(BoneObject.name))
                    {
                        tran = dic[BoneObject.name];
                    }
                }
                Follow = tran;
            }
#endregion
            // The list is a snapshot taken at Init. Particle systems added later are not
            // controlled, and the per-system Show and Hide overloads ignore anything not in it.
            ParticleObjects = new List<ParticleSystem>();
            ParticleSystem[] childObjects = gameObject.GetComponentsInChildren<ParticleSystem>();
            ParticleObjects.AddRange(childObjects);

            for (int i = 0; i < ParticleObjects.Count; i++)
            {
                if (ShowTypeData.ShowType == WeaponEffectShowType.InitiaShow)
                {
                    ShowEffect(ParticleObjects[i]);
                }
                else
                {
                    ParticleObjects[i].Stop();
                    ParticleObjects[i].gameObject.SetActive(false);
                }
            }

            // Only MeshRenderer objects get their layer here; particle objects get theirs when
            // ShowEffect plays them.
            Renderer[] renders = gameObject.GetComponentsInChildren<MeshRenderer>();

            for (int i = 0; i < renders.Length; i++)
            {
                SetLayer(renders[i].gameObject);
            }

            // This runs after the particles start, so even InitiaShow effects end Init with Active
            // and Playing false.
            ShowTypeData.Init();
        }
    }

    public void ShowEffect()
    {
        for (int i = 0; i < ParticleObjects.Count; i++)
        {
            ShowEffect(ParticleObjects[i]);
        }
    }

    public void ShowEffect(ParticleSystem pasy)
    {
        if (ParticleObjects.Contains(pasy))
        {
            pasy.gameObject.SetActive(true);
            pasy.Play();
            SetLayer(pasy.gameObject);
        }
    }

    void SetLayer(GameObject obj)
    {
        // The layer defaults to 0. First skins use "WeaponsForPick", Third skins copy the parent's
        // layer (0 if there is no parent), and UI skins use "UI".
        int layer = 0;
        if (SkinType == WeaponEffectSkinType.First)
        {
            layer = LayerMask.NameToLayer("WeaponsForPick");
        }
        if (SkinType == WeaponEffectSkinType.Third)
        {
            if (gameObject.transform.parent != null)
            {
                layer = gameObject.transform.parent.gameObject.layer;
            }
        }
        else if (SkinType == WeaponEffectSkinType.UI)
        {
            layer = LayerMask.NameToLayer("UI");
        }

        obj.gameObject.layer = layer;
    }
#endregion

#region 停止特效

    public void HideEffect()
    {
        for (int i = 0; i < ParticleObjects.Count; i++)
        {
            HideEffect(ParticleObjects[i]);
        }
    }

    public void HideEffect(ParticleSystem pasy)
    {
        if (ParticleObjects.Contains(pasy))
        {
            pasy.Stop();
            pasy.gameObject.SetActive(false);
        }
    }

#endregion

    public void ShotEffect(object[] data)
    {
        if (data != null)
        {

            // The contents of data are ignored beyond the null check. Only inactive Fire effects
            // react, so shots during playback do not restart it. The effect can fire again only
            // after the lifetime countdown calls ShowTypeData.Init, or after a disable.
            if (ShowTypeData.ShowType == WeaponEffectShowType.Fire && !ShowTypeData.Active)
            {
                ShowTypeData.Active = true;
                if (ShowTypeData.DelayTime == 0)
                {
                    ShowTypeData.Playing = true;
                    ShowEffect();
                }
            }
        }
    }
}
