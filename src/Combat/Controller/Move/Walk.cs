/*
 * Serializable footstep and view-bob settings. The audio source, motor, camera roots, smoothing,
 * offset and interval are set through Unity serialization, while fields marked NonSerialized keep
 * their code initializers.
 */
using UnityEngine;

namespace Combat.Controller.Move {
    [System.Serializable]
    public class Walk {
        public AudioSource audio;
        public CombatMotor motor;
        public Transform firstRoot;
        public Transform thirdRoot;

        [System.NonSerialized]
        public string[] clips = { "footsteps_1", "footsteps_2" };
        public float smooth = 6f;
        public float foward = -0.079f;
        public float Interval = 0.3f;

        [System.NonSerialized]
        public float bobbingAmount = 0.2f;

        /// <summary>
        /// Read from GameOption.Inst on every access, so it follows the current option rather than
        /// a stored value.
        /// </summary>
        public float walkBobbingSpeed {
            get {
                return GameOption.Inst.walkBobbingSpeed;
            }
        }

        [System.NonSerialized]
        public float runBobbingSpeed = 0.19f;
        [System.NonSerialized]
        public float idleBobbingSpeed = 0.1f;

        public override string ToString() {
            return string.Format("[Walk bobbingAmount={0}, walkBobbingSpeed={1}, runBobbingSpeed={2} ,time={3}] ",
                                 bobbingAmount, walkBobbingSpeed, runBobbingSpeed, Time.time);
        }
    }
}
