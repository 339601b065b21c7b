/*
 * Shows one public chat message by writing the sender's cleaned name and text together into one
 * colored label.
 */
using UnityEngine;

public class PublicChatItem : MonoBehaviour {

    public UILabel NickName;
    public UILabel Content;
    MsgPublicChat _msg;
    
    
    public void UpdateData(MsgPublicChat msg){


		Content.gameObject.SetActive (false);

		msg.MemberNickName = GameStaticData.StringQuZero (msg.MemberNickName);
		msg.MemberContent = GameStaticData.StringQuZero (msg.MemberContent);




        // The nickname and colon get one color and the message another; each [-] closes the
        // preceding color.
        NickName.text = "[00eba6]" + msg.MemberNickName + "[-][00eba6]:[-] [ff8a02]" + msg.MemberContent + "[-]";

	
	
	
	}
	
}
