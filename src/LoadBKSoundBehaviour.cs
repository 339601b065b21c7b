/*
 * Broadcasts GUIDE_PLAY_BG_SOUND with des and ends the step right away, without waiting for
 * playback.
 */
using Broadcast;

/// <summary>
/// 这是播放声音的类
/// </summary>
public class LoadBKSoundBehaviour : GuideBehaviourBase
{
    public LoadBKSoundBehaviour(GuideConfig data)
        : base(data)
    {

    }

    public override void OnBehaviour()
    {
        base.OnBehaviour();
        BroadcastMsg.Instance.Broadcast<string>(GUIDE_MSG.GUIDE_PLAY_BG_SOUND.ToString(), _data.des);
        GuideManager.Inst.RunStepEnd();
    }
}
