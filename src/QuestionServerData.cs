/*
 * Holds one quiz question as received from the server: its mode, answer layout, progress flags,
 * reward, and eight answer slots each paired with a reply. The panel classes read it from
 * GameProData. ToLog writes every field except selectState, isGetReward and timeCool to the Unity
 * error log.
 */
using UnityEngine;

public class QuestionServerData
{
    public int id;                  // 题目id  
    /// <summary>
    /// Bit n set means answer n+1 was chosen, so 5 means answers 1 and 3. The panel displays only
    /// the lowest set bit.
    /// </summary>
    public int selectState;         // 选择的状态  二进制  0为没选择 1为选择
    public int isGetReward;         // 是否已经领取奖励   0没领取 1已经领取
    /// <summary>
    /// The panel treats 0 as unanswered and 1 as answered.
    /// </summary>
    public int isAnswer;            // 是否已提交答案
    public int timeCool;            // 领取奖励截至时间                        

    public int questionMode;       // 题目类型     0单选 1多选
    /// <summary>
    /// Type 1 answers are "text|sprite|key" strings split on '|'.
    /// </summary>
    public int questionType;        // 选项类型   0字 1图文
    public int questionLv;          // 0以此类推
    public int rewardId;            // 奖励id
    public int rewardNum;           // 服务器奖励数量

    public string questioner;       // 出自哪个武器   有则显示  没则显示 a
    public string questionInfo;     // 题干
    /// <summary>
    /// A null, empty or "0" answer hides that slot in both answer lists.
    /// </summary>
    public string answer1;          // 选项
    public string answer1Back;
    public string answer2;          
    public string answer2Back;      // 选项对应的回答 例如 该选项是 a	对应回复  
    public string answer3;          
    public string answer3Back;
    public string answer4;          
    public string answer4Back;
    public string answer5;
    public string answer5Back;
    public string answer6;
    public string answer6Back;
    public string answer7;
    public string answer7Back;
    public string answer8;
    public string answer8Back;
    /// <summary>
    /// 日志-------------------------
    /// </summary>
    public void ToLog()
    {
        // Uses LogError so the dump appears at error level.
        Debug.LogError("id-------" + id);
        Debug.LogError("isAnswer-------" + isAnswer);
        Debug.LogError("questionMode-------" + questionMode);
        Debug.LogError("questionType-------" + questionType);
        Debug.LogError("questionLv-------" + questionLv);
        Debug.LogError("rewardId-------" + rewardId);
        Debug.LogError("rewardNum-------" + rewardNum);
        Debug.LogError("questioner-------" + questioner);
        Debug.LogError("questionInfo-------" + questionInfo);
        Debug.LogError("answer1-------" + answer1);
        Debug.LogError("answer1Back-------" + answer1Back);
        Debug.LogError("answer2-------" + answer2);
        Debug.LogError("answer2Back-------" + answer2Back);
        Debug.LogError("answer3-------" + answer3);
        Debug.LogError("answer3Back-------" + answer3Back);
        Debug.LogError("answer4-------" + answer4);
        Debug.LogError("answer4Back-------" + answer4Back);
        Debug.LogError("answer5-------" + answer5);
        Debug.LogError("answer5Back-------" + answer5Back);
        Debug.LogError("answer6-------" + answer6);
        Debug.LogError("answer6Back-------" + answer6Back);
        Debug.LogError("answer7-------" + answer7);
        Debug.LogError("answer7Back-------" + answer7Back);
        Debug.LogError("answer8-------" + answer8);
        Debug.LogError("answer8Back-------" + answer8Back);
    }
}
