/*
 * Decides whether a clicked UI object is allowed during the guide, given the comma-separated
 * object names the current step accepts. A matching click can also end a one-click step.
 */
using UnityEngine;
using System.Collections.Generic;

namespace Guide.Part
{
    public class GuideTool 
    {
        /// <summary>
        /// An empty checkName rejects everything, and "none" accepts everything. Otherwise, the
        /// skip buttons and anything under the persistent root always pass. For the talk and
        /// mode-select steps, dialog buttons pass as well as listed names. For other steps, a
        /// listed name passes and may end the step, and StartButton passes. Example: checkName
        /// "btnA,btnB" with a click on btnB returns true.
        /// </summary>
        public static bool OnCheckGuideType(GameObject go,string funcName,string checkName)
        {
            bool isValid = false;
            if (checkName == string.Empty)
            {
                return isValid;
            }
            if (checkName == "none")
            {
                return true;
            }
            string[] checkArr = checkName.Split(new char[] { ',' });
            List<string> checkList = new List<string>(checkArr);
            if (go.name == "btnPassGuide" || go.name == "btnGoTo")
            {
                isValid = true;
            }
            else if (go.transform.root.name == "__DonDestroy(Clone)")
            {
                isValid = true;
            }
            else if (checkName == "winGuideTalk" || checkName == "winGuideTalkByPlot" || checkName == "PvpGobj,PveGobj")   //点击进入游戏 && 开始剧情对话
            {
                if (go.name == "winGuideTalk(Clone)" || go.name == "winGuideTalkByPlot(Clone)" ||
                    go.name == "CancelBtn" || go.name == "OkBtn" || go.name == "OKButton" ||
                    (go.name == "CloseButton" && go.transform.root.name == "TipsSystem") || 
                    (go.name == "OKButton" && go.transform.root.name == "TipsSystem"))
                {
                    isValid = true;
                }
                else if (checkList.Contains(go.name))
                {
                    isValid = true;
                }
            }
            else if (checkList.Contains(go.name))
            {
                isValid = true;
                // The step ends on the click itself only when a guide is running, the step is not
                // GB_CHECK_CILIK_RUN, and its des is "1" or its type is GB_CREATE_SHOW_AWP.
                // Otherwise the step stays open.
                if (GuideManager.Inst.IsGuideRuning() &&
                    GuideManager.Inst.GuideMsgManager.guideData.behaviourType != (int)GuideBehaviour.GB_CHECK_CILIK_RUN)
                {  //这段代码只能用来处理一次性点击的步骤，如果还未结束就改变按钮事件属性，可能会导致引导问题.
                    if ((GuideManager.Inst.GuideMsgManager.guideData.des == "1") || 
                        (GuideManager.Inst.GuideMsgManager.guideData.behaviourType == (int)GuideBehaviour.GB_CREATE_SHOW_AWP))
                    {
                        GuideManager.Inst.RunStepEnd();
                    }
                }
            }
            else if (go.transform.name == "StartButton")
            {
                isValid = true;
            }
            else
            {
                isValid = false;
            }
            return isValid;
        }

        /// <summary>
        /// Compares the loaded level name with the guide scene name. Unlike OnCheckGuideType, it
        /// needs an instance.
        /// </summary>
        public bool IsGuideScene()
        {
            if (Application.loadedLevelName == "GuideScence")
            {
                return true;
            }
            return false;
        }
    }
}
