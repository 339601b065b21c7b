/*
 * Holds the left and right DataFightInfo given to ShowData and passes both to m_left and m_right
 * on the next Update, so rows change at most once per frame. A side never set is passed as null,
 * which blanks that row.
 */
using UnityEngine;

public class FightInfoAllManager : MonoBehaviour
{
    public FightInfoItemDataManager m_left;
    public FightInfoItemDataManager m_right;

    private DataFightInfo _leftData = null;
    private DataFightInfo _rightData = null;

    bool isRefresh = false;

    void Update()
    {
        if(isRefresh)
        {
            if (m_left != null)
            {
                m_left.SetData(_leftData);
            }
            if (m_right != null)
            {
                m_right.SetData(_rightData);
            }

            isRefresh = false;
        }
    }

    public void ShowData(DataFightInfo vData,bool isLeft)
    {
        if(isLeft)
        {
            _leftData = vData;
        }
        else
        {
            _rightData = vData;
        }
        isRefresh = true;
    }
}
