/*
 * Opens a tips popup and fills its grid once. Show scales tweenObj from zero to one over 0.2
 * seconds, hooks the close handler and calls Init; BtnCloseMask scales it back to zero.
 */
using UnityEngine;

public class WinGameTipsPanel : MonoBehaviour
{
    public GameObject tweenObj;
    public UIScrollView ScrollView;
    public UIGrid Grid;
    public GameObject gametipItem;

    public void Show()
    {
        tweenObj.transform.localScale = Vector3.zero;
        TweenScale.Begin(tweenObj, 0.2f, Vector3.one);
        UIEventListener.Get(tweenObj).onClick += BtnCloseMask;
        Init();
    }
    private void Init()
    {
        ScrollView.ResetPosition();
        // Rows are built only while the grid is empty, so later Show calls reuse them; indices 0
        // to 4 mean only row 2 starts open.
        if (Grid.GetChildList().Count <= 0)
        {
            for (int i = 0; i < 5; i++)
            {
                GameObject obj = Instantiate(gametipItem) as GameObject;
                obj.transform.SetParent(Grid.transform, false);
                obj.GetComponent<WinGameTipsItem>().Config(i);
            }
            // The template is hidden only after cloning, so the clones keep its active state.
            gametipItem.SetActive(false);
            Grid.Reposition();
        }
    }
    private void BtnCloseMask(GameObject cliclObj)
    {
        UIEventListener.Get(this.gameObject).onClick = null;
        TweenScale.Begin(tweenObj, 0.2f, Vector3.zero);
    }
}
