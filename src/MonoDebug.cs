/*
 * Base MonoBehaviour with shared helpers for leaving the room, logging hooks, turning seconds into
 * clock text and assigning sprites with an atlas lookup.
 */
using UnityEngine;

public class MonoDebug : MonoBehaviour 
{
    protected void LeaveRoom()
    {
        
        // A round that has fully ended keeps its TotalEnded state. Any other state is marked
        // Logout before the exit.
        if (PhotonTool.roundState != RoundState.TotalEnded)
        {
            PhotonTool.roundState = RoundState.Logout;
        }
        GameRunningData.Instance.exitGame(true);
    }
    
    protected void Log(string method)
    {
    }
    
    protected void LogError(string method)
    {
    }
    
    protected void Log(string method, object content)
    {
    }
    
    protected void LogError(string method, object content)
    {
    }
    
    /// <summary>
    /// Formats seconds as zero-padded mm:ss, and minutes are not wrapped. For example, 125 gives
    /// "02:05" and 3725 gives "62:05".
    /// </summary>
    protected string S2DateTime(int time)
    {
        ushort min = (ushort)(time / 60);
        ushort sec = (ushort)(time - min * 60);
        return string.Format("{0}:{1}", min < 10 ? "0" + min : min.ToString(), sec < 10 ? "0" + sec : sec.ToString());
    }
    
    /// <summary>
    /// Uses the same split as S2DateTime but without a separator, so 125 gives "0205".
    /// </summary>
    protected string S3DateTime(int time)
    {
        ushort min = (ushort)(time / 60);
        ushort sec = (ushort)(time - min * 60);
        string S3 =  min < 10 ? "0" + min : min.ToString();
        string S4 = sec < 10 ? "0" + sec : sec.ToString();
        return S3 + S4;
    }
    
    protected void SetSpriteAtlasAndImage(UISprite obj, string showImageName)
    {
        if (obj != null)
        {
            // A null name skips the atlas lookup, but the sprite is still made pixel perfect at
            // its current size.
            if (showImageName != null)
            {
                obj.atlas = UITools.UpdateAtlas(showImageName);
                obj.spriteName = showImageName;
            }
            obj.MakePixelPerfect();
        }
    }
}
