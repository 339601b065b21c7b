/*
 * Plain-class counterpart of MonoDebug that offers the room-leave, logging, time-format and sprite
 * helpers to types that are not components.
 */
using UnityEngine;

public class ObjDebug
{
    /// <summary>
    /// Unlike MonoDebug.LeaveRoom, this leaves PhotonTool.roundState unchanged before exiting.
    /// </summary>
    protected void LeaveRoom()
    {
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
    /// Converts seconds to zero-padded mm:ss, so 65 gives "01:05".
    /// </summary>
    protected string S2DateTime(int time)
    {
        ushort min = (ushort)(time / 60);
        ushort sec = (ushort)(time - min * 60);
        return string.Format("{0}:{1}", min < 10 ? "0" + min : min.ToString(), sec < 10 ? "0" + sec : sec.ToString());
    }
    
    protected void SetSpriteAtlasAndImage(UISprite obj, string showImageName)
    {
        if (obj != null)
        {
            // A null name keeps the current atlas and sprite, and only the pixel-perfect resize
            // runs.
            if (showImageName != null)
            {
                obj.atlas = UITools.UpdateAtlas(showImageName);
                obj.spriteName = showImageName;
            }
            obj.MakePixelPerfect();
        }
    }
}
