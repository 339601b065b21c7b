/*
 * Draws the score track for the type-6 tasks that TaskPanel collects. The highest curnumber among
 * them sets the filled bar and its label, scaled against a fixed maximum, and one reward box per
 * task is placed along the bar in id order. Awake must run before UpdateData, because the bar's
 * design width becomes the full-scale width.
 */
using System.Collections.Generic;
using UnityEngine;

public class TaskScoreSchedule : MonoBehaviour {


    private int _maxScrollValue;
    private List<DataTask> _dataTaskList;
    private int _curScore;
    /// <summary>
    /// Full score: a score of 360 fills the bar.
    /// </summary>
    private int _maxScoreValue = 360;


    public UISprite ScheduleValue;
    public TaskBoxRewardItem BoxRewardItemPref;

    public GameObject BoxRoot;
    public UISprite ProcessIcon;
    public UILabel CurPointLbl;

    private List<TaskBoxRewardItem> _boxList = new List<TaskBoxRewardItem>();

    void Awake() {
        _maxScrollValue = ScheduleValue.width;
        UpdateScrollValue(0);
        BoxRewardItemPref.gameObject.SetActive(false);
    }

    public void UpdateData(List<DataTask> dataTasks) {
        _dataTaskList = dataTasks;
        for (int i = 0; i < _dataTaskList.Count; i++) {
            // _curScore is never reset, so it keeps the highest value seen across all calls.
            if (_curScore <= _dataTaskList[i].curnumber) {
                _curScore = _dataTaskList[i].curnumber;
            }
        }
        UpdateScrollValue(_curScore);
        UpdateBox();
    }

    public void UpdateBox() {
        for (int i = 0; i < _boxList.Count; i++) {
            DestroyImmediate(_boxList[i].gameObject);
        }
        _boxList.Clear();
        int count = _dataTaskList.Count;

        // Sorts by id ascending in place, which also reorders the list TaskPanel passed in.
        for (int i = 0; i < _dataTaskList.Count; i++) {
            for (int j = i; j < _dataTaskList.Count; j++) {
                if (_dataTaskList[i].id > _dataTaskList[j].id) {
                    DataTask tempData = _dataTaskList[i];
                    _dataTaskList[i] = _dataTaskList[j];
                    _dataTaskList[j] = tempData;
                }
            }
        }

        float count_2 = count < 4 ? 160 : 130;

        for (int i = 0; i < count; i++) {
            // Boxes are created for tasks not yet complete or flagged to show after finishing;
            // skipped tasks still keep their slot.
            if (_dataTaskList[i].ShowAfterFinish ||
                _dataTaskList[i].stat != AchievementType.Task_Complete) {
                // This uses integer division: with a 600-wide bar and 4 boxes, x is 150·i + 130,
                // giving 130, 280, 430 and 580. Fewer than 4 boxes use 160 as the offset.
                float x = (_maxScrollValue / count) * i + count_2;

                GameObject go = (GameObject)Instantiate(BoxRewardItemPref.gameObject);
                go.transform.parent = BoxRoot.transform;
                go.transform.localScale = new Vector3(1, 1, 1);

                go.transform.localPosition = new Vector3(x, 10f, 0f);
                go.gameObject.SetActive(true);
                TaskBoxRewardItem box = go.GetComponent<TaskBoxRewardItem>();
                box.UpdateUI(_dataTaskList[i], _maxScoreValue);
                _boxList.Add(go.GetComponent<TaskBoxRewardItem>());
            }
        }
    }

    public void Update() {
    }

    void UpdateScrollValue(int curValue) {
        // For example, a score of 180 of 360 on a 600-wide bar gives width 300, and the icon
        // follows the bar's end.
        int width = (int)(((float)curValue / _maxScoreValue) * _maxScrollValue);
        ScheduleValue.width = width;

        ProcessIcon.transform.localPosition = new Vector3(ScheduleValue.width, 10, 0f);

        CurPointLbl.text = curValue.ToString();

        // From 310 upward, the label aligns left.
        if (curValue >= _maxScoreValue - 50) {
            CurPointLbl.alignment = NGUIText.Alignment.Left;
        }
        else {
            CurPointLbl.alignment = NGUIText.Alignment.Center;
        }

        if (width == 0) {
            ScheduleValue.gameObject.SetActive(false);
        }
        else {
            ScheduleValue.gameObject.SetActive(true);
        }
    }
}
