/*
 * Drives the question panel. Init registers button clicks and three server notifications, then
 * SetData reads GameProData's questionServerData. An unanswered question shows the text or picture
 * answer part with the submit button. An answered question hides both parts and shows the chosen
 * answer and reply, the refresh countdown and the reward button. Submit gathers eight flags from
 * the active part, and a successful reward result shows a tip and then refreshes the reward
 * button. An update notification reruns SetData, and Clear releases everything Init added.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace BlackMarket.part
{
    [System.Serializable]
    public class WinQuestion
    {
        public GameObject self;
        public UILabel questionsNameLab;
        public UILabel questionLab;
        public UILabel questionResultLab;
        public UILabel timeCoolLab;
        public UILabel timeCoolValueLab;
        public GameObject btnFinish;
        public GameObject btnGetReward;
        public QuestionRewardData itemData;
        public QuestionByLab chooseByLabPart;
        public QuestionByTex chooseByTexPart;
        public GameObject tipSp;
        private QuestionServerData _vServerData;
        /// <summary>
        /// Seconds to the next question refresh; it is set only once the question is answered.
        /// </summary>
        private int timeCoolValue;

        #region 初始化
        public void Init(int questionId = 1)
        {
            AddEventListener();
            SetData();
        }
        private void SetData()
        {
            // questionServerData must be non-null here, because it is dereferenced at once.
            _vServerData = GameProData.Inst().questionServerData;
            questionsNameLab.text = _vServerData.questioner;
            // questionMode 0 tags the text as single choice; any other value tags it as multiple
            // choice.
            if (_vServerData.questionMode == 0)
            {
                questionLab.text = _vServerData.questionInfo + "[7db0d3](RADIO)[-]";
            }
            else
            {
                questionLab.text = _vServerData.questionInfo + "[7db0d3](MULTI)[-]";
            }
            

            if (_vServerData.isAnswer == 0)
            {
                questionResultLab.text = string.Empty;
                timeCoolLab.text = LanguageManager.GetText(LanguageKey.WINBLACKMARKET_QUESTION_UPDATE_NONE);
                timeCoolValueLab.text = string.Empty;
                // questionType 0 uses the text-only part; any other value uses the picture part.
                if (_vServerData.questionType == 0)
                {
                    chooseByLabPart.self.SetActive(true);
                    chooseByLabPart.Init(_vServerData);
                }
                else
                {
                    chooseByTexPart.self.SetActive(true);
                    chooseByTexPart.Init(_vServerData);
                }
                ChangeBtnState(true);//提交
            }
            else
            {
                SetDataByQuestionResult();
            }

            //奖励数据
            itemData.Init(_vServerData.rewardId, _vServerData.rewardNum);
            // Reads GameProData directly rather than _vServerData, which holds the same object
            // after the assignment above.
            TipChange();
        }

        private void SetDataByQuestionResult()
        {
            timeCoolLab.text = LanguageManager.GetText(LanguageKey.WINBLACKMARKET_QUESTION_UPDATE_TIME);
            // For example, a refresh time of 5000 and a current time of 4400 give 600 seconds.
            timeCoolValue = GameProData.Inst().questionNextRefreshTime - GTool.GetCurTimeStamp();
            timeCoolValueLab.text = UITools.FormatDateTime(timeCoolValue);

            chooseByLabPart.self.SetActive(false);
            chooseByTexPart.self.SetActive(false);
            // Shows the chosen answer and swaps to the reward button, then dims that button if the
            // reward is already claimed.
            FomatByAnSwer();
            ChangeBtnState(false);//领取奖励
            OnChangeGetReward();
        }

        public void Clear()
        {
            RemoveEventListener();
        }
        private void AddEventListener()
        {
            // Both buttons share OnClick, which switches on the object's name.
            UIEventListener.Get(btnFinish).onClick += OnClick;
            UIEventListener.Get(btnGetReward).onClick += OnClick;

            ReceiveNotify.Add((ushort)MessageId.GET_HAPPY_COMPETITION_DATA, QuestionResult);
            ReceiveNotify.Add((ushort)MessageId.GET_HAPPY_COMPETITION_DATA_REWARD, GetRewardResult);
            ReceiveNotify.Add((ushort)MessageId.UPDATE_QUESTION_SERVER_DATA, SetData);
        }
        private void RemoveEventListener()
        {
            UIEventListener.Get(btnFinish).onClick -= OnClick;
            UIEventListener.Get(btnGetReward).onClick -= OnClick;

            ReceiveNotify.Release((ushort)MessageId.GET_HAPPY_COMPETITION_DATA, QuestionResult);
            ReceiveNotify.Release((ushort)MessageId.GET_HAPPY_COMPETITION_DATA_REWARD, GetRewardResult);
            ReceiveNotify.Release((ushort)MessageId.UPDATE_QUESTION_SERVER_DATA, SetData);
        }

        #endregion

        #region 按钮操作
        private void OnClick(GameObject go)
        {
            // These names must match the scene objects exactly; any other name does nothing.
            switch (go.name)
            {
                case "btnFinish":
                    OnFinishClick();
                    break;
                case "btnGetReward":
                    OnGetReward();
                    break;
            }
        }

        private void OnFinishClick()
        {
            List<int> selectStateArray = null;
            if (_vServerData.questionType == 0)
            {
                selectStateArray = chooseByLabPart.GetSelectState();
            }
            else
            {
                selectStateArray = chooseByTexPart.GetSelectState();
            }
            if (selectStateArray != null)
            {
                // Constructs the answer message from the eight flags; index 0 holds answer 1.
                NetSendQuestionAnswer sendAnswer = new NetSendQuestionAnswer(selectStateArray);
            }
        }

        private void OnGetReward()
        {
            // When the reward is already claimed (isGetReward 1), no request is built.
            if (_vServerData.isGetReward == 0)
            {
                NetSendQuestionGetReward get = new NetSendQuestionGetReward();
            }
        }
        #endregion

        #region 按钮状态操作
        /// <summary>
        /// true shows submit and hides reward; false does the reverse.
        /// </summary>
        private void ChangeBtnState(bool isHide)
        {
            btnFinish.SetActive(isHide);
            btnGetReward.SetActive(!isHide);
        }
        /// <summary>
        /// 获取选项对应的答案
        /// </summary>
        private void FomatByAnSwer()
        {
            // Picks the lowest set bit of selectState. The base-2 string is scanned for its last
            // '1', and the distance from the end gives the answer number. For example, 4 is "100"
            // with its last '1' at 0 and length 3, giving answer 3. 5 is "101" and gives answer 1.
            string selectState = Convert.ToString(_vServerData.selectState, 2);
            int clickValue = selectState.LastIndexOf("1");
            clickValue = selectState.Length - clickValue;
            if (clickValue != 0)
            {
                questionResultLab.text = GetAnswerByIndex(clickValue);
            }
            else
            {
                Debug.Log("Select state is error");
            }
        }

        private string GetAnswerByIndex(int index)
        {
            string result = string.Empty;
            string tempAnswer = string.Empty;
            string tempAnswerBack = string.Empty;

            // Any index outside 1 to 8 leaves both texts empty.
            switch (index)
            {
                case 1:
                    tempAnswer = _vServerData.answer1;
                    tempAnswerBack = _vServerData.answer1Back;
                    break;
                case 2:
                    tempAnswer = _vServerData.answer2;
                    tempAnswerBack = _vServerData.answer2Back;
                    break;
                case 3:
                    tempAnswer = _vServerData.answer3;
                    tempAnswerBack = _vServerData.answer3Back;
                    break;
                case 4:
                    tempAnswer = _vServerData.answer4;
                    tempAnswerBack = _vServerData.answer4Back;
                    break;
                case 5:
                    tempAnswer = _vServerData.answer5;
                    tempAnswerBack = _vServerData.answer5Back;
                    break;
                case 6:
                    tempAnswer = _vServerData.answer6;
                    tempAnswerBack = _vServerData.answer6Back;
                    break;
                case 7:
                    tempAnswer = _vServerData.answer7;
                    tempAnswerBack = _vServerData.answer7Back;
                    break;
                case 8:
                    tempAnswer = _vServerData.answer8;
                    tempAnswerBack = _vServerData.answer8Back;
                    break;
            }
            // Picture answers keep only the text before the first '|'.
            if(_vServerData.questionType == 1)
            {
                string[] answerTemp = tempAnswer.Split(new char[] { '|' });
                tempAnswer = answerTemp[0];
            }
            // The template receives the answer as {0}, the questioner as {1} and the reply as {2}.
            result = string.Format(LanguageManager.GetText(LanguageKey.WINBLACKMARKET_YOU_SELECT), tempAnswer, _vServerData.questioner, tempAnswerBack);
            return result;
        }

        /// <summary>
        /// 提交问题结果
        /// </summary>
        private void QuestionResult()
        {
            // An empty text for the result code's key means success, and nothing is shown on
            // success.
            string name = LanguageManager.GetText("WINBLACKMARKET_QUESTION_ERRO_" + GameProData.Inst().questionResult);
            if (name != string.Empty)
            {
                InfoQueue.I.Enqueue(name);
            }
        }

        private void GetRewardResult()
        {
            // Uses the same error-key convention; on success the reward tip opens.
            string name = LanguageManager.GetText("WINBLACKMARKET_QUESTION_ERRO_" + GameProData.Inst().getRewardResult);
            if (name != string.Empty)
            {
                InfoQueue.I.Enqueue(name);
            }
            else
            {
                ShowRewardItem();
            }
        }
        #endregion

        /// <summary>
        /// 刷新冷却时间
        /// </summary>
        public void RefreshCoolTime()
        {
            // Counts only while answered, since timeCoolValue is set only in
            // SetDataByQuestionResult.
            if (_vServerData.isAnswer == 1)
            {
                timeCoolValueLab.text = UITools.FormatDateTime(timeCoolValue -= 1);
            }
        }

        private void ShowRewardItem()
        {
            List<object> data = new List<object>();
            TipsUibase tipsUibase = new TipsUibase();
            EquipTool.GetTipsUIBaseByID(_vServerData.rewardId, ref tipsUibase);
            if (tipsUibase != null)
            {
                tipsUibase.num = _vServerData.rewardNum;
            }
            data.Add(tipsUibase);
            object[] parm = { 0, data.ToArray() };
            // OnChangeGetReward is passed as the callback to ShowPropReward.
            TipPropSubWin.ShowPropReward(parm, OnChangeGetReward);
        }

        private void OnChangeGetReward()
        {
            UISprite sp = btnGetReward.GetComponent<UISprite>();
            BoxCollider sprtiteEnable = btnGetReward.GetComponent<BoxCollider>();
            // A claimed reward dims the button and disables its collider so it no longer takes
            // clicks.
            if (_vServerData.isGetReward == 1)
            {
                sp.color = new Color(0, 0, 0);
                sprtiteEnable.enabled = false;
            }
            else
            {
                sp.color = new Color(255, 255, 255);
                sprtiteEnable.enabled = true;
            }
        }

        private void TipChange()
        {
            bool tipHide = false;
            // The tip marker hides only when the question is both answered and claimed; every
            // other combination shows it.
            if (GameProData.Inst().questionServerData.isAnswer == 1 && GameProData.Inst().questionServerData.isGetReward == 1)
            {
                tipHide = true;
            }
            tipSp.SetActive(!tipHide);
        }
    }


}
