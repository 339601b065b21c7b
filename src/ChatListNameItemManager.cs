/*
 * Makes each chat name item clickable. On click it sends SeletedChat up the hierarchy with its own
 * name parsed as an int, and ChatListManager sets that name to the friend id.
 */
using UnityEngine;

public class ChatListNameItemManager :BaseWin
{
    private UILabel nameLab;

    // Use this for initialization
    void Start()
    {
        UIEventListener.Get(this.gameObject).onClick = OnThisButtonClick;
        nameLab = getGameObjForEvent(this.transform, "Label").GetComponent<UILabel>();
    }

    // Update is called once per frame
    void Update()
    {

    }

    private void OnThisButtonClick(GameObject go)
    {
        gameObject.SendMessageUpwards("SeletedChat", int.Parse(go.name), SendMessageOptions.DontRequireReceiver);
    }
}
