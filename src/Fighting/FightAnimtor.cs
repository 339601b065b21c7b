/*
 * Drives a legacy Animation component through a weapon's idle, take-in, take-out, fire and reload
 * clips using a small state machine. Callers start actions with Fire, Reloading, PlayReloadAnim,
 * Idling, takeIn or takeOut. Update must run every frame; it advances a state only once no clip is
 * playing, and it raises the fire and reload callbacks at loop and finish points. Init supplies
 * the audio source and the item data whose sound names are loaded through the asset cache and
 * played one-shot.
 */
using UnityEngine;

namespace Fighting
{
    [System.Serializable]
    public class FightAnimtor
    {
        /// <summary>
        /// Supplies the reload and take-in sound names. When it is null those sounds are skipped.
        /// </summary>
        private DataItemBase data;
        /// <summary>
        /// DILE is the resting state. The fire and reload actions each have an in, a loop and an
        /// out phase, and Update moves between them.
        /// </summary>
        public enum State
        {
            DILE,
            FIRE_IN,
            FIRE,
            FIRE_OUT,
            RELOAD_IN,
            RELOAD,
            RELOAD_OUT
        }

        [System.NonSerialized]
        public string Idle = "Idle";
        [System.NonSerialized]
        public string TakeIn = "TakeIn";
        [System.NonSerialized]
        public string TakeOut = "TakeOut";
        [System.NonSerialized]
        public string Fire0 = "FireIn";
        /// <summary>
        /// Candidate clips for the fire loop. RandomFire picks index 0 to 2, so the array needs
        /// three entries. Unlike the other clip names it is not marked NonSerialized, so it is
        /// saved with the object.
        /// </summary>
        public string[] Fire1 = new string[] {"Fire0", "Fire1", "Fire2"};
        [System.NonSerialized]
        public string Fire2 = "FireOut";
        [System.NonSerialized]
        public string Reload0 = "ReloadIn";
        [System.NonSerialized]
        public string Reload1 = "Reload1";
        [System.NonSerialized]
        public string Reload2 = "ReloadOut";

        /// <summary>
        /// Playback speed shared by the TakeIn and TakeOut clips.
        /// </summary>
        [System.NonSerialized]
        public float TakeInOutSpeed = 1;

        [System.NonSerialized]
        public AudioSource audio;

        /// <summary>
        /// Init assigns this only when it is still null, so a reference that is already set is
        /// kept.
        /// </summary>
        public Animation anim;

        public FightAnimtor.State state;

        /// <summary>
        /// Holds the state before the latest SetState call.
        /// </summary>
        public FightAnimtor.State oldstate;

        [System.NonSerialized]
        public bool open;

        /// <summary>
        /// Set while a reload runs. It is cleared when RELOAD_OUT finishes, when PlayReloadAnim is
        /// asked for RELOAD_OUT, and by idle, take-in and take-out.
        /// </summary>
        public bool reloading;

        /// <summary>
        /// Written by each Reloading call. When it is true, Update consults onReloadLoop before
        /// advancing a reload phase.
        /// </summary>
        private bool multyReload = false;

        /// <summary>
        /// Returning true holds the current reload phase for that frame. Returning false lets
        /// Update advance the phase.
        /// </summary>
        public Function<bool> onReloadLoop;
        public Callback onReloadFinish;

        public Callback onFireLoop;
        public Callback onFireFinish;

        public FightAnimtor()
        {
        }

        public void Init(Animation anim, AudioSource audio, DataItemBase data)
        {
            if (this.anim == null) {
                this.anim = anim;
            }
            if (audio != null) {
                this.audio = audio;
            }
            this.data = data;
        }

        /// <summary>
        /// Transitions happen only after the current clip stops. FIRE_IN moves into FIRE with a
        /// random fire clip. FIRE moves to DILE and plays FireOut, which has no state of its own.
        /// Reload phases step IN, then RELOAD, then OUT, then DILE, and each step starts the next
        /// clip.
        /// </summary>
        public void Update()
        {
            if (anim == null) {
                return;
            }
            if (!anim.isPlaying) {
                if (state == FightAnimtor.State.FIRE_IN) {
                    SetState(FightAnimtor.State.FIRE);
                    if (onFireLoop != null)
                    {
                        onFireLoop();
                    }
                    RandomFire();
                }
                else if (state == FightAnimtor.State.FIRE) {
                    SetState(FightAnimtor.State.DILE);
                    if (onFireFinish != null)
                    {
                        onFireFinish();
                    }
                    PlayAnimation(Fire2);
                }
                else if (state == FightAnimtor.State.RELOAD
                    || state == FightAnimtor.State.RELOAD_IN
                    || state == FightAnimtor.State.RELOAD_OUT
                    ) {
                    // A single reload advances one phase per stopped clip with no callback check,
                    // then returns.
                    if (!multyReload) {
                        Debug.LogWarning("pre state : " + state);
                        if (state == FightAnimtor.State.RELOAD_IN) {
                            SetState(FightAnimtor.State.RELOAD);
                            PlayAnimation(Reload1);
                        }
                        else if (state == FightAnimtor.State.RELOAD) {
                            SetState(FightAnimtor.State.RELOAD_OUT);
                            PlayAnimation(Reload2);
                        }
                        else if (state == FightAnimtor.State.RELOAD_OUT) {
                            SetState(FightAnimtor.State.DILE);
                            reloading = false;
                            if (onReloadFinish != null)
                            {
                                onReloadFinish();
                            }
                        }
                        Debug.LogWarning("now state : " + state);
                        return;
                    }
                    // In multi-reload mode the callback decides: true keeps the phase, and false
                    // runs the same step as the single-reload path.
                    if (onReloadLoop())
                        return;    

                    Debug.LogWarning("pre state : " + state);
                    if (state == FightAnimtor.State.RELOAD_IN) {
                        SetState(FightAnimtor.State.RELOAD);
                        PlayAnimation(Reload1);
                    }
                    else if (state == FightAnimtor.State.RELOAD) {
                        SetState(FightAnimtor.State.RELOAD_OUT);
                        PlayAnimation(Reload2);
                    }
                    else if (state == FightAnimtor.State.RELOAD_OUT) {
                        SetState(FightAnimtor.State.DILE);
                        reloading = false;
                        if (onReloadFinish != null)
                        {
                            onReloadFinish();
                        }
                    }
                    Debug.LogWarning("now state : " + state);
                }
            }
        }

        /// <summary>
        /// Each call rewinds and switches to loop wrap mode. From FIRE it replays a random fire
        /// clip and raises onFireLoop. From any other state except FIRE_IN it plays FireIn, or
        /// jumps straight to FIRE when the weapon has no FireIn clip. During FIRE_IN it leaves
        /// Update to enter FIRE.
        /// </summary>
        public void Fire()
        {
            if (anim == null) {
                return;
            }
            anim.Rewind();
            anim.wrapMode = WrapMode.Loop;
            if (state == FightAnimtor.State.FIRE) {
                SetState(FightAnimtor.State.FIRE);
                if (onFireLoop != null)
                {
                    onFireLoop();
                }
                RandomFire();
            }
            else if (state != FightAnimtor.State.FIRE_IN){
                if (anim.GetClip(Fire0) == null) {
                    SetState(FightAnimtor.State.FIRE);
                    RandomFire();
                    if (onFireLoop != null)
                    {
                        onFireLoop();
                    }
                    return;
                }
                SetState(FightAnimtor.State.FIRE_IN);
                PlayAnimation(Fire0);
            }
        }

        /// <summary>
        /// Stops every clip at once without playing Idle, unlike Idling.
        /// </summary>
        public void PlayIdleAnim()
        {
            reloading = false;
            anim.Stop();
            SetState(FightAnimtor.State.DILE);
        }

        /// <summary>
        /// Jumps straight to the requested reload phase and restarts that clip. Only RELOAD_OUT
        /// clears reloading, and any other state value does nothing.
        /// </summary>
        public void PlayReloadAnim(float reloadTime, bool multyReload, State state)
        {
            if (state == FightAnimtor.State.RELOAD_IN)
            {
                reloading = true;
                anim.Rewind(Reload0);
                PlayAnimation(Reload0);
                SetState(FightAnimtor.State.RELOAD_IN);
                return;
            }

            if (state == FightAnimtor.State.RELOAD)
            {
                reloading = true;
                anim.Rewind(Reload1);
                PlayAnimation(Reload1);
                SetState(FightAnimtor.State.RELOAD);
                return;
            }

            if (state == FightAnimtor.State.RELOAD_OUT)
            {
                reloading = false;
                anim.Rewind(Reload2);
                PlayAnimation(Reload2);
                SetState(FightAnimtor.State.RELOAD_OUT);
                return;
            }
        }

        /// <summary>
        /// In multi-reload mode, RELOAD replays the loop clip with the reload sound. A state other
        /// than RELOAD_IN starts ReloadIn, and RELOAD_IN moves on to the loop clip. In single mode
        /// it enters RELOAD_IN, starts ReloadIn, plays the sound once and leaves the remaining
        /// phases to Update.
        /// </summary>
        public void Reloading(float reloadTime, bool multyReload)
        {
            this.multyReload = multyReload;
            if (multyReload)
            {
                if (state == FightAnimtor.State.RELOAD)
                {
                    reloading = true;
                    anim.Rewind(Reload1);
                    PlayAnimation(Reload1);
                    SetState(FightAnimtor.State.RELOAD);
                    if (data != null)
                    {
                        PlaySound(data.reloadSound);
                    }
                    return;
                }

                if (state != FightAnimtor.State.RELOAD_IN)
                {
                    reloading = true;
                    anim.Rewind(Reload0);
                    PlayAnimation(Reload0);
                    SetState(FightAnimtor.State.RELOAD_IN);
                    return;
                }
                
                
                if (state == FightAnimtor.State.RELOAD_IN)
                {
                    reloading = true;
                    anim.Rewind(Reload1);
                    PlayAnimation(Reload1);
                    SetState(FightAnimtor.State.RELOAD);
                    if (data != null)
                    {
                        PlaySound(data.reloadSound);
                    }
                    return;
                }

            }
            else
            {
                reloading = true;
                SetState(FightAnimtor.State.RELOAD_IN);
                ReloadingOnly(reloadTime);
                if (data != null)
                {
                    PlaySound(data.reloadSound);
                }
            }
        }

        /// <summary>
        /// Without a Reload1 clip nothing plays. Update then sees no clip playing and steps through
        /// the reload phases one per frame.
        /// </summary>
        private void ReloadingOnly(float reloadTime)
        {
            if (anim == null || anim[Reload1] == null) {
                return;
            }
            if (reloadTime == 0) {
                reloadTime = 1;
            }
            anim.wrapMode = WrapMode.Loop;
            anim.Rewind(Reload0);
            anim.Play(Reload0);
        }

        /// <summary>
        /// Returns early when already DILE, so repeated calls do not restart the Idle clip. It also
        /// needs an Idle clip.
        /// </summary>
        public void Idling()
        {
            if (state == FightAnimtor.State.DILE) {
                return;
            }
            if (anim == null || anim[Idle] == null) {
                return;
            }
            reloading = false;
            SetState(FightAnimtor.State.DILE);
            PlayAnimation(Idle);
        }
        
        /// <summary>
        /// The state is set to DILE, so Update ignores the clip. The clip restarts from time 0 in
        /// loop mode.
        /// </summary>
        public void takeIn()
        {
            if (anim == null || anim[TakeIn] == null) {
                return;
            }
            SetState(FightAnimtor.State.DILE);
            reloading = false;
            anim.wrapMode = WrapMode.Loop;
            anim.Rewind(TakeIn);
            anim[TakeIn].speed = TakeInOutSpeed;//设置takein动作的播放速度
            anim[TakeIn].time = 0;
            anim.Play(TakeIn);
            if (data != null)
            {
                PlaySound(data.takeinSound);
            }
        }
        
        public void takeOut()
        {
            if (anim == null || anim[TakeOut] == null) {
                return;
            }
            SetState(FightAnimtor.State.DILE);
            reloading = false;
            anim.wrapMode = WrapMode.Loop;
            anim.Rewind(TakeOut);
            anim[TakeOut].speed = TakeInOutSpeed;
            anim[TakeOut].time = 0;
            anim.Play(TakeOut);
        }

        private void RandomFire()
        {
            // Random.Range with int arguments excludes the upper bound, giving 0, 1 or 2.
            string fire = Fire1 [Random.Range(0, 3)];
            if (anim.GetClip(fire) == null) {
                fire = Fire1 [0];
            }
            PlayAnimation(fire);
        }

        private void PlayAnimation(string clip, float fade)
        {
            anim.CrossFadeQueued(clip, fade);
        }

        /// <summary>
        /// A clip name the Animation does not contain is ignored.
        /// </summary>
        private void PlayAnimation(string clip)
        {
            if (anim.GetClip(clip) != null) {
                anim.Play(clip);
            }
        }

        /// <summary>
        /// Every state change goes through here so that oldstate stays one step behind.
        /// </summary>
        private void SetState(FightAnimtor.State state)
        {
            this.oldstate = this.state;
            this.state = state;
        }

        public void PlaySound(string clipName)
        {
            // Skips loading when the name is null or empty.
            if (clipName == null || clipName == string.Empty)
            {
                return;
            }
            PlaySound((AudioClip)AssetCache.Inst.LoadAsset(AssetType.AUDIO, clipName));
        }

        public void PlaySound(AudioClip sound)
        {
            if (audio != null && audio != null) {
                audio.clip = sound;
                audio.PlayOneShot(sound);
            }
        }
    }
}
