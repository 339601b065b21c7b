/*
 * A friends selection window. Start hooks up the close buttons and creates eight rows under the
 * grid. ShowTotalList then fills rows from a fixed id array and hides the rows left over. Clicking
 * a row finds it by its numeric name and flips its hook child through the row's FriendsAttribute.
 * Either close button destroys the window.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

public class WinFriends : BaseWin
{
    /// <summary>
    /// Number of rows created up front; ShowTotalList creates more if the data needs them.
    /// </summary>
    const int MAX_COUNT = 8;

    List<Transform> _gridItemList;
    public UIGrid itemContain;
    public Transform FriendItem;

    private FriendsAttribute m_Attribute;

    // Use this for initialization
    void Start()
    {
        // Must be set before addEventListener, which looks up the buttons under this transform.
        m_selfTransform = this.transform;
        addEventListener();

        InitGridItem();
        InitShow();

    }

    // Update is called once per frame
    void Update()
    {

    }

    private void addEventListener()
    {
        GameObject _button = getGameObjForEvent(m_selfTransform, "closeButton");
        UIEventListener.Get(_button).onClick = ButtonClick;
        _button = getGameObjForEvent(m_selfTransform, "CloseButton");
        UIEventListener.Get(_button).onClick = ButtonClick;
        _button = getGameObjForEvent(m_selfTransform, "SendButton");
        UIEventListener.Get(_button).onClick = ButtonClick;
    }

    /// <summary>
    /// Both spellings of the close button destroy the window; other names fall through with no
    /// effect.
    /// </summary>
    void ButtonClick(GameObject button)
    {
        switch (button.name)
        {
            case "CloseButton":
                Destroy(this.gameObject);
                break;
            case "closeButton":
                Destroy(this.gameObject);
                break;
        }
    }

    private void InitGridItem()
    {
        
        _gridItemList = new List<Transform>();
        for (int i = 0; i < MAX_COUNT; i++)
        {
            CreateGridItem();
        }
    }

    private void CreateGridItem()
    {
        Transform _lotItem = Instantiate(FriendItem) as Transform;
        _lotItem.parent = itemContain.transform;
        _lotItem.localScale = new Vector3(1f, 1f, 1f);
        _lotItem.localPosition = new Vector3(0f, 0f, 0f);
        // Every row's click goes to OnItemClick, which reads the row's name as a number.
        UIEventListener.Get(_lotItem.gameObject).onClick = OnItemClick;

        _gridItemList.Add(_lotItem);
    }

    private void InitShow()
    {
        ShowTotalList();
        itemContain.GetComponent<UIGrid>().enabled = true;
    }

    private void ShowTotalList()
    {
        // Entry 0 fails the > 0 test, so seven of the eight rows are filled and the eighth is
        // hidden by SetGridItemActive(7).
        int[] itemData = new int[] {0,1,2,3,4,5,6,7 };

        //得到显示有开锁物的状态
        int j = 0;
        Transform _transform = null;
        int total = _gridItemList.Count;

        for (int i = 0; i < itemData.Length; i++)
        {

            // j counts filled rows. When j reaches the existing count, CreateGridItem appends a
            // row and index j points to it.
            if (itemData[i] > 0)
            {
                //取出
                if (j < total)
                {
                    _transform = _gridItemList[j];
                }

                else//没有则重新创建
                {
                    CreateGridItem();
                    _transform = _gridItemList[j];
                }

                _transform.gameObject.SetActive(true);

                updateItemShow(i, itemData[i], _transform);

                j++;
            }
        }
        SetGridItemActive(j);
    }

    private void SetGridItemActive(int length)
    {
        //屏蔽无用物
        for (int i = length; i < _gridItemList.Count; i++)
        {
            _gridItemList[i].gameObject.SetActive(false);
        }
    }

    private void updateItemShow(int index, int dataid, Transform transform)
    {
        m_Attribute = transform.GetComponent<FriendsAttribute>();
        // Setting a component's name renames its GameObject, so the rows become "1" to "7", the
        // names OnItemClick and changeHook rely on.
        m_Attribute.name = dataid.ToString();
    }

    private void OnItemClick(GameObject button)
    {
        Debug.Log("------" + button.name);
        // Convert.ToInt32 throws if the row name is not numeric.
        int unlocknum = Convert.ToInt32(button.name);
        changeHook(unlocknum);
        
    }

    private void changeHook(int ID)
    {
        // Looks up the row by its numeric name, reads IsShow, sets the hook child at the matching
        // path to the opposite, and writes that value to isShow.
        m_Attribute = getGameObjForEvent(itemContain.transform, ID.ToString()).transform.GetComponent<FriendsAttribute>();
        bool IsShow = m_Attribute.IsShow;
        changeShowActive("FriendsList/Grid/" + ID + "/hook", !IsShow);

        m_Attribute.isShow = !IsShow;
    }

}
