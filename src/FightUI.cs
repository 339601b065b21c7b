/*
 * Wraps one GameObject, _ui, and pushes text, sprite names, sizes, fill amounts, visibility and
 * position into the NGUI widgets on it or on a named child. Every method does nothing while _ui is
 * null. The child variants also do nothing when FindChild finds no child of that name, so callers
 * can send updates before the object is bound. Widgets are fetched with GetComponent on each call,
 * so the expected widget type must already be on the target. EffectTxt adds a scale-and-fade pop
 * with a sound.
 */
using UnityEngine;

public class FightUI
{
    /// <summary>
    /// Set by callers, since the constructor leaves it null; each method checks it first.
    /// </summary>
    public GameObject _ui;
    public FightUI()
    {

    }
    public void RefreshUIValue(string value)
    {
        if (_ui != null)
        {
            _ui.GetComponent<UILabel>().text = value;
        }
    }

    public void RefreshUIChildValue(string vChildName, string value)
    {
        if (_ui != null)
        {
            Transform child = _ui.transform.FindChild(vChildName);
            if (child != null)
            {
                child.GetComponent<UILabel>().text = value;
            }
        }
    }


    public void RefreshUIActive(bool value)
    {
        if (_ui != null)
        {

            _ui.SetActive(value);
        }
    }

    public void RefreshUIChildActive(string vChildName, bool value)
    {
        if (_ui != null)
        {
            Transform child = _ui.transform.FindChild(vChildName);
          
            if (child != null)
            {
                
                child.gameObject.SetActive(value);
            }
        }

    }


    public void RefreshUISprite(string vSpriteName)
    {
       

        if (_ui != null)
        {
            _ui.GetComponent<UISprite>().spriteName = vSpriteName;
        }

    }

    public void RefreshUIChildSprite(string vChildName, string vSpriteName)
    {
        if (_ui != null)
        {
            Transform child = _ui.transform.FindChild(vChildName);
            if (child != null)
            {
                child.GetComponent<UISprite>().spriteName = vSpriteName;
            }
        }


    }

    public void RefreshUISpriteSize(int vW, int vH)
    {

        if (_ui != null)
        {
            _ui.GetComponent<UISprite>().width = vW;
            _ui.GetComponent<UISprite>().height = vH;
        }


    }

    public void RefreshUIChildSpriteSize(string vChildName, int vW, int vH)
    {
        if (_ui != null)
        {
            Transform child = _ui.transform.FindChild(vChildName);
            // Returns early when the child is missing or when both sizes are -1, which keeps the
            // current size; a single -1 is still written as a dimension.
            if (child == null || vW == -1 && vH == -1)
            {
                return;
            }

            child.GetComponent<UISprite>().width = vW;
            child.GetComponent<UISprite>().height = vH;
        }


    }

    public void RefreshChildSpriteAmount(string vChildName, int value, int totle)
    {
        if (_ui != null)
        {

            Transform child = _ui.transform.FindChild(vChildName);


            if (child != null)
            {
                // The fill ratio uses float division and is capped at 1 from above: value 30 of
                // totle 40 gives 0.75, while 50 of 40 gives 1.25, which is clamped to 1.
                float t = (float)value / totle;
                child.GetComponent<UISprite>().fillAmount = t > 1 ? 1 : t;
            }
        }
    }



    public void EffectTxt(string sound)
    {
        if (_ui != null)
        {
            float fDuration = .5f;
            // Reuses tweens already on the object and rewinds them with ResetToBeginning, so
            // repeated calls restart the effect instead of stacking components.
            TweenScale tweenScale = _ui.GetComponent<TweenScale>();
            if (tweenScale == null)
            {
                tweenScale = _ui.AddComponent<TweenScale>();
            }
            else
            {
                tweenScale.ResetToBeginning();
            }
            // Scales from three times size back to normal while alpha rises from 0.5 to 1, both
            // over the same half second.
            tweenScale.from = new Vector3(3.0f, 3.0f, 1f);
            tweenScale.to = Vector3.one;
            tweenScale.duration = fDuration;
            tweenScale.PlayForward();


            TweenAlpha tweenAlpha = _ui.GetComponent<TweenAlpha>();
            if (tweenAlpha == null)
            {
                tweenAlpha = _ui.AddComponent<TweenAlpha>();
            }
            else
            {
                tweenAlpha.ResetToBeginning();
            }
            tweenAlpha.from = 0.5f;
            tweenAlpha.to = 1.0f;
            tweenAlpha.duration = fDuration;
            tweenAlpha.PlayForward();


            // The sound argument is prefixed with "Audios/" to form the clip path.
            SimpleAudioManager.PlaySound("Audios/" + sound, false, false, "AudioSource");
        }


    }

    public void RefreshPosition(Vector3 vPosition)
    {
        if (_ui != null)
        {
            _ui.transform.position = vPosition;
        }

    }


}
