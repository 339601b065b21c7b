/*
 * The abstract base for weapon effect components: subclasses implement Init from a skin type,
 * performance data and an optional widget, and implement SyncBones.
 */
using System;
using UnityEngine;

public abstract class WeaponEffectBasic : MonoBehaviour
{
    public int wponId;

    public abstract void Init(Combat.Enum.WeaponSkinType type, Equipperformance perf, UIWidget widget = null);


    public abstract void SyncBones();

    /// <summary>
    /// Binds a keyed effect to dummy and root transforms, a local pose, a particle system and a
    /// renderer.
    /// </summary>
    [Serializable]
    public class Elem
    {
        public string key;
        public Transform dummy;
        public Transform root;
        public Vector3 position;
        public Vector3 euler;
        public ParticleSystem effect;
        public Renderer mesh;
    }
}
