/*
 * Plays a red-packet animation as a tween chain: Show starts the sound and the scale tween, the
 * two finish handlers start the alpha and position tweens, and OnEnd rewinds all three and reports
 * the player's red-packet counts.
 */
using UnityEngine;

public class RedPacket : MonoBehaviour
{
    public TweenScale tweenScale;
    public TweenAlpha tweenAlpha;
    public TweenPosition tweenPos;
    public AudioSource audioSource;

    public  void Show()
    {
        audioSource.enabled = true;
        audioSource.Play();
        tweenScale.enabled = true;
    }

    public void OnFinishByIcon()
    {
        tweenAlpha.enabled = true;
    }

    public void OnFinishByLabel()
    {
       
        tweenPos.enabled = true;
    }

    public void OnEnd()
    {
        // Rewinding lets the next Show replay the chain from its start values.
        tweenScale.ResetToBeginning();
        tweenAlpha.ResetToBeginning();
        tweenPos.ResetToBeginning();
        PhonePlatformEvent.PlatformRedPacketInfo(GameProData.Inst().player.me.RedPacketMaxNum, GameProData.Inst().player.me.RedPacketSaveNum, 
            GameProData.Inst().player.me.RedPacketGetNum, GameProData.Inst().player.me.RedPacketCurNum);
    }
}
