/*
 * Colours the labels of a group of toggle buttons so the clicked one stands out. Awake attaches
 * one click handler to every listed button. Each click then recolours the "label" child of every
 * active button in the list, using the colour pair chosen by Type.
 */
using UnityEngine;

public class CustomToggleItem : MonoBehaviour
{
    /// <summary>
    /// Each entry needs a child named "label" with a UILabel, because the click handler looks the
    /// label up by that name.
    /// </summary>
    public GameObject[] ToggleList;
    /// <summary>
    /// Chooses which selected and unselected colour pair OnTypeBtnClick applies.
    /// </summary>
    public ToggleType Type;

    void Awake()
    {
        for (int i = 0; i < ToggleList.Length; i++)
        {
            Transform _btnNode = ToggleList[i].transform;
            // Only buttons that are active when Awake runs get the handler, so buttons switched on
            // later never trigger a recolour from this component.
            if (_btnNode != null && _btnNode.gameObject.GetActive())
            {
                UIEventListener.Get(_btnNode.gameObject).onClick += OnTypeBtnClick;
            }
        }
    }

    private void OnTypeBtnClick(GameObject btn)
    {
        // Every listed button is visited, not just the clicked one, so the button selected before
        // gets its unselected colour back.
        for (int i = 0; i < ToggleList.Length; i++)
        {
            Transform bt = ToggleList[i].transform;
            if (bt != null && bt.gameObject.activeSelf)
            {

                // Buttons without a UIToggle keep their label colour, even when they are the one
                // clicked.
                if (bt.GetComponent<UIToggle>() != null)
                {
                    // WAREHOUSE and DEFAULT apply the same pair: white when selected, and the same
                    // fixed tint otherwise.
                    if (Type == ToggleType.WAREHOUSE)
                    {
                        if (bt.gameObject == btn)
                        {
                            bt.FindChild("label").GetComponent<UILabel>().color = Color.white;
                        }
                        else
                        {
                            bt.FindChild("label").GetComponent<UILabel>().color = new Color(168f / 255, 185f / 255, 192f / 255);
                        }
                    }
                    else if (Type == ToggleType.DEFAULT)
                    {
                        if (bt.gameObject == btn)
                        {
                            bt.FindChild("label").GetComponent<UILabel>().color = Color.white;
                        }
                        else
                        {
                            bt.FindChild("label").GetComponent<UILabel>().color = new Color(168f / 255, 185f / 255, 192f / 255);
                        }
                    }
                    else if (Type == ToggleType.RANK)
                    {
                        // RANK reverses the scheme: the selected label turns black and the others
                        // turn white.
                        if (bt.gameObject == btn)
                        {
                            bt.FindChild("label").GetComponent<UILabel>().color = Color.black;
                        }
                        else
                        {
                            bt.FindChild("label").GetComponent<UILabel>().color = Color.white;
                        }
                    }
                    else if (Type == ToggleType.SETGAME)
                    {
                        if (bt.gameObject == btn)
                        {
                            bt.FindChild("label").GetComponent<UILabel>().color =Color.white;
                        }
                        else
                        {
                            bt.FindChild("label").GetComponent<UILabel>().color = new Color(175f/255,176f/255,178f/255);
                        }
                    }
                }
            }
        }

    }
}
