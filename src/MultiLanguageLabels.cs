/*
 * Sets each UILabel's text from LanguageManager using the key at the same index in languageKeys.
 * It does this once at Start and then disables the component, so no per-frame work remains.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 标签多语言
/// </summary>
[AddComponentMenu("MultiLanguage/MultiLanguageLabels")]
public class MultiLanguageLabels : MonoBehaviour
{
    public List<UILabel> labels;
    public List<string> languageKeys;

    void Start()
    {
        MultiLanguageUILabelInit();
        this.enabled = false;
    }

    private void MultiLanguageUILabelInit()
    {
        if (ApplicationInit.IsCloseMultiLanguage)
        {
            return;
        }
        if (labels == null || languageKeys == null)
        {
            return;
        }

        if (labels.Count == 0 || languageKeys.Count == 0)
        {
            return;
        }

        // Labels and keys pair by index, so a length mismatch is logged and no label is set, not
        // even the matching prefix.
        if (labels.Count != languageKeys.Count)
        {
            Debug.LogError("MultiLanguageLabels Error labels.Length != languageKeys.Length");
            return;

        }

        for (int i = 0; i < labels.Count; i++)
        {
                labels[i].text = LanguageManager.GetText(languageKeys[i]);
        }
    }
}
