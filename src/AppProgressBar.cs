/*
 * Wraps a progress bar found under this object's transform. Init must run before Show, Hide or
 * SetValue, because it is what finds the "Scroll Bar" slider and its "tip" label. Hide also resets
 * the value to 0. In this class only Show sets isLoad.
 */
using UnityEngine;

public class AppProgressbar : MonoBehaviour
{
    public class Link1
    {
        private UISlider _slider;
        private UILabel _tip;
        public bool isLoad;

        public void Init(Transform t)
        {
            _slider = t.FindChild("Scroll Bar").GetComponent<UISlider>();
            _tip = _slider.transform.FindChild("tip").GetComponent<UILabel>();
        }

        public void Show()
        {
            _slider.gameObject.SetActive(true);
            isLoad = true;
        }

        public void Hide()
        {
            _slider.gameObject.SetActive(false);
            _slider.value = 0;
        }

        public void SetValue(float value, string content)
        {
            // A null label skips the text, but the slider value is still set.
            if (_tip != null)
            {
                _tip.text = content;
            }
            _slider.value = value;
        }
    }

    public Link1 link1 = new Link1();

    public void Init()
    {
        link1.Init(transform);
    }
}
