/*
 * A des of "0" plays the guide sound named by clickName from the guide sound folder. Any other des
 * stops sound: through the room's audio list in the guide scene, and through the shared audio
 * source elsewhere. Either way, the step ends right after.
 */
using UnityEngine;
using NewRoom;
using Guide;

public class SoundHandleBehaviour : GuideBehaviourBase
{
    public SoundHandleBehaviour(GuideConfig data) : base(data) { }

    public override void OnBehaviour()
    {
        string isStop = _data.des;
        string okButtonMsg = _data.clickName;
        if (isStop == "0")
        {
            okButtonMsg = "Audios/guide_sound/" + okButtonMsg;
            if (okButtonMsg != string.Empty)
            {
                GTool.PlaySoundByPath(okButtonMsg, 1.0f);
            }
        }
        else
        {
            if (GuideManager.Inst.IsGuideScene())
            {
                NewRoom.RoomManager.Inst.audiolst.PlayStop();
            }
            else
            {
                SimpleAudioManager.StopSound("AudioSource", true);
            }
        }
        GuideManager.Inst.RunStepEnd();
    }
}
