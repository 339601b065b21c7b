/// <summary>
/// Shows the item's description in DesLabel when that label is assigned.
/// </summary>
public class UIDesPart : UnityEngine.MonoBehaviour {

    public UILabel DesLabel;
    public void InitData(Uibase uibase) {
        if (DesLabel != null) {
            DesLabel.text = uibase.description;
        }
    }
}
