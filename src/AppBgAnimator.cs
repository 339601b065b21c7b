/*
 * Drives a background that is either a static texture or a rotating advertisement slideshow, plus
 * a connection-waiting indicator. Init picks the mode and sets the component's enabled flag to
 * match, so Unity's Update ticks the nested Slide only while ads are active. Slide binds its
 * materials to numbered texture slots of one shared material. It then moves a shader float along,
 * holding each slide for five seconds and blending to the next over about one second. Close hides
 * the effect, slideshow and background; it uses the effect object that Init looks up, so Init must
 * run first.
 */
using System;
using UnityEngine;

public class AppBgAnimator:MonoBehaviour
{
    private UnityEngine.Object[] advertisement;

    public UITexture normalBg;

    public Slide ad = new Slide();
    private GameObject effect;
    public ConnectWaiting waiting = new ConnectWaiting();

    /// <summary>
    /// Shader property id for "_Value". It stays 0 until Slide.Init(true) resolves it, and Slide
    /// writes through it on every animated frame.
    /// </summary>
    private static int FLOVEKEY = 0;
    public void Init(bool activeAD = false)
    {
        // Unity only calls Update while the component is enabled, so the slideshow advances only
        // in ad mode.
        enabled = activeAD;
        if (ad == null)
        {
            ad = new Slide();
        }

        if (effect == null)
        {
            effect = transform.FindChild("login_tx").gameObject;
        }

        // Exactly one of the static background and the slideshow is shown, chosen by activeAD.
        normalBg.gameObject.SetActive(!activeAD);



        ad.Init(activeAD);

        waiting.Init(transform);
        waiting.SetActive(false);
    }

    public void Close()
    {
        if (ad == null)
        {
            ad = new Slide();
        }
        // effect is only found inside Init, so Init must have run before Close.
        effect.SetActive(false);
        // Init(false) hides the slideshow objects and leaves advertisement holding empty slots.
        ad.Init(false);
        normalBg.gameObject.SetActive(false);

        enabled = false;
    }
    private void Update()
    {
        if (ad != null)
            ad.Update();
    }

    [Serializable]
    public class Slide
    {
        private const float SLEEPDELAY = 5f;
        private const float ANIM_SCALE = 1f;

        /// <summary>
        /// Material asset names loaded by Init. Their count sets how many slides, texture slots and
        /// page markers are used.
        /// </summary>
        private static string[] paths = new string[] { "advertisement1", "advertisement2", "advertisement3" };

        /// <summary>
        /// pre and index are the previous and current slide, val is the 0..1 progress of a running
        /// transition, and sleepTime counts down the hold before it.
        /// </summary>
        private int pre;
        private int index;
        private float val;
        private float sleepTime;

        private UnityEngine.Object[] advertisement;

        public Renderer ad;
        public Material mt
        {
            get
            {
                if (ad == null)
                    return null;
                return ad.sharedMaterial;
            }
        }
        public UITexture adbg;
        /// <summary>
        /// One marker per slide, indexed like paths, so it needs at least paths.Length entries.
        /// </summary>
        public UISprite[] pages;

        public void Init(bool acitve)
        {
            // Allocated even when inactive, so Update gets past its null check and then stops at
            // the inactive ad object instead.
            advertisement = new UnityEngine.Object[paths.Length];

            adbg.gameObject.SetActive(acitve);
            ad.gameObject.SetActive(acitve);
            if (acitve)
            {
                val = 0f;
                
                index = 0;
                sleepTime = SLEEPDELAY;
                ad.sortingOrder = 3;

                FLOVEKEY = Shader.PropertyToID("_Value");
                advertisement = new UnityEngine.Object[paths.Length];
                for (int i = 0; i < advertisement.Length; i++)
                {
                    UnityEngine.Object ud = AssetCache.Inst.LoadAsset(AssetType.MATERIAL, paths[i]);
                    
                    advertisement[i] = ud;
                }
                SetTextureToTexture();
                mt.SetFloat(FLOVEKEY, 0);
            }
        }

        private void SetTextureToTexture()
        {
            // Binds slide i to _MainTex when i is 0 and to _MainTex{i} otherwise; with three paths
            // that gives _MainTex, _MainTex1 and _MainTex2.
            for (int i = advertisement.Length,index=0; index < i; index++)
            {
                string pp = index == 0 ? "_MainTex" : string.Format("_MainTex{0}", index);
                mt.SetTexture(pp, (Texture)advertisement[index]);
            }
            // Repeats the first slide in the next slot (_MainTex3 for three paths), so blending
            // from the last slide toward index + 1 lands back on the first.
            if (advertisement.Length > 0)
            {
                mt.SetTexture(string.Format("_MainTex{0}", advertisement.Length), (Texture)advertisement[0]);
            }
        }

        public void Update()
        {
            if (advertisement == null)
                return;

            if (!ad.gameObject.activeSelf)
                return;
            // Hold phase: while sleepTime is still positive it only counts down, about five
            // seconds per slide.
            if (sleepTime < 0f)
            {
                // With ANIM_SCALE at 1, a transition lasts about one second.
                val += Time.deltaTime * ANIM_SCALE;
                if (val > 1f)
                {
                    // Transition finished: advance with wrap-around (index 2 of three becomes 0)
                    // and restart the hold.
                    pre = index;
                    index++;
                    val = 0f;
                    sleepTime = SLEEPDELAY;
                    index %= advertisement.Length;

                    // Dim the previous page marker and enlarge the current one over 0.5 s.
                    pages[pre].spriteName = "comm_1_board_gray";
                    pages[index].spriteName = "comm_1_board_white";

                    TweenScale.Begin(pages[pre].gameObject, 0.5f, Vector3.one);
                    TweenScale.Begin(pages[index].gameObject, 0.5f, Vector3.one * 1.2f);
                }

                // The shader value is slide index plus blend, e.g. index 2 halfway gives 2.5,
                // between _MainTex2 and the wrapped copy in _MainTex3. On the wrap frame it snaps
                // to 0.
                mt.SetFloat(FLOVEKEY, val + index);
            }
            else
            {
                sleepTime -= Time.deltaTime;
            }
        }
    }

    public class ConnectWaiting
    {
        public UISprite background;
        public UISprite waiting;

        /// <summary>
        /// Looks up both sprites under the ConnectWaiting child. A missing path leaves that field
        /// as it was, and SetActive skips null sprites.
        /// </summary>
        public void Init(Transform parent)
        {
            Transform trans = parent.FindChild("ConnectWaiting/background");
            if (trans != null)
            {
                background = trans.GetComponent<UISprite>();
            }

            trans = parent.FindChild("ConnectWaiting/waiting");
            if (trans != null)
            {
                waiting = trans.GetComponent<UISprite>();
            }
        }

        public void SetActive(bool active)
        {
            if (background != null)
            {
                background.gameObject.SetActive(active);
                background.enabled = active;
            }
            if (waiting != null)
            {
                waiting.gameObject.SetActive(active);
                waiting.enabled = active;
            }
        }
    }
}
