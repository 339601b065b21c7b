/*
 * Sets up a LoopScrollView_ZX in Start with Init(true) and 50 items, then registers callbacks that
 * log each updated item's name and each clicked item's name and index.
 */
using UnityEngine;
public class LoopScrollViewTest : MonoBehaviour
{

    public LoopScrollView_ZX m_scrollView;
    // Use this for initialization
    void Start()
    {
        m_scrollView.Init(true);
        m_scrollView.UpdateListItem(50);
        m_scrollView.SetDelegate(OnUpdateItem,OnClickTest);
    }

    void OnClickTest(GameObject go,int i)
    {
        Debug.Log(go.name + "," + i);
    }

    void OnUpdateItem(GameObject go)
    {
        Debug.Log("OnUpdateItem\t" + go.name);
    }
}
