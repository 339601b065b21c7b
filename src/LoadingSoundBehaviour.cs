/*
 * Loads the audio asset group named by des, then ends at once: advanced guide scenes broadcast
 * GUIDE_PART_END, and other scenes call RunStepEnd.
 */
using Broadcast;

/// <summary>
/// 加载一组声音资源
/// </summary>
public class LoadingSoundBehaviour : GuideBehaviourBase
{
    public LoadingSoundBehaviour(GuideConfig data)
        : base(data)
    {

    }

    public override void OnBehaviour()
    {
        base.OnBehaviour();
        AssetCache.Inst.LoadAssetByGroup(AssetType.AUDIO, _data.des);

        //加载声音之后，不等待播放之前，一定要广播该步骤是结束状态，
        if (GuideManager.Inst.IsAdvancedGuideScene())
        {
            BroadcastMsg.Instance.Broadcast(GUIDE_MSG.GUIDE_PART_END.ToString());
        }
        else
        {
            GuideManager.Inst.RunStepEnd();
        }
    }
}
