/*
 * A draggable quality test window with buttons that switch anisotropic filtering, switch the
 * quality level and change or load cached materials.
 */
using UnityEngine;

public class QSetting : MonoBehaviour 
{
    int Qlv = 0;

    Rect rect = new Rect(10, 100, 200, 600);

	public QSetting()
	{
	}

    void Window(int id)
    {
        GUILayout.Label(QualitySettings.currentLevel.ToString());
        if (GUILayout.Button("anisotropic", GUILayout.Height(50)))
        {
            // Only Disable and Enable are swapped; any other setting, such as ForceEnable, is left
            // as is.
            if (QualitySettings.anisotropicFiltering == AnisotropicFiltering.Disable)
            {
                QualitySettings.anisotropicFiltering = AnisotropicFiltering.Enable;
            }
            else if(QualitySettings.anisotropicFiltering == AnisotropicFiltering.Enable)
            {
                QualitySettings.anisotropicFiltering = AnisotropicFiltering.Disable;
            }
        }
        GUILayout.Space(30);
        if (GUILayout.Button("Quality Level", GUILayout.Height(50)))
        {
            // Good drops to Fast; every other level goes to Good, and true applies the costly
            // changes too.
            if (QualitySettings.currentLevel == QualityLevel.Good)
            {
                QualitySettings.SetQualityLevel((int)QualityLevel.Fast, true);
            }
            else
            {
                QualitySettings.SetQualityLevel((int)QualityLevel.Good, true);
            }
            // Blend weights are part of each quality level, so they are set again after the
            // switch.
            QualitySettings.blendWeights = BlendWeights.FourBones;
        }
        GUILayout.Space(30);
        if (GUILayout.Button("Material", GUILayout.Height(50)))
        {
            // Every cached material gets the mobile bumped specular shader.
            var dic = AssetCache.Inst.GetAssetDic(AssetType.MATERIAL);
            foreach (var asset in dic)
            {
                (asset.Value as Material).shader = Shader.Find("Mobile/Bumped Specular");
            }
        }
        if (GUILayout.Button("Load", GUILayout.Height(50)))
        {
            AssetCache.Inst.LoadAsset(AssetType.MATERIAL, "pic_scene_awpindia_a");
        }
        // Called last so the buttons above get their clicks before the window handles dragging.
        GUI.DragWindow();
    }

}
