/*
 * Fills a start-screen panel with the chosen server's name, state sprite and nation icon, and
 * wires the open button only when a server is given.
 */
using UnityEngine;


public class AppCurServer : MonoBehaviour {
	public GameObject btnOpen;
	public UISprite state;
	public UISprite nation;
	public UILabel servername;
	public UIEventListener.VoidDelegate onClick;
	
	public void SetData( AppRemote.Remote lastremote )
	{ 
		if( btnOpen )
		{
			UIEventListener li = UIEventListener.Get( btnOpen );
			li.onClick = null;
			if(lastremote != null)
			{
				li.onClick = onClick;
			}
		}
		
		// A server with no url counts as none: the not-selected text shows, the nation icon is
		// blanked and the state sprite keeps its old value.
		if(lastremote == null || string.IsNullOrEmpty( lastremote.url ))
		{
			servername.text = LanguageManager.GetText( LanguageKey.APPSTART_SERVER_NOT );
			nation.spriteName = string.Empty;
		}
		else
		{
			state.spriteName = AppTool.GetServerState(lastremote);
			servername.text = lastremote.name;
			nation.atlas = UITools.UpdateAtlas( lastremote.image );
			nation.spriteName = lastremote.image;
		}
	}
}
