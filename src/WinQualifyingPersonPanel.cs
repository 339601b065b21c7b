/*
 * Qualifying personal window. Init initialises the rank info panel. Start calls InitPanel on the
 * five sub-panels, and each reads the local player's QualifyingPersonData itself rather than
 * anything passed from here. RefreshPanel and OnEnterQualifyingWaitRoom do nothing.
 * QualifyInfoPanelCallback opens the rank info panel and ignores its argument.
 */
using UnityEngine;
using Broadcast;



public class WinQualifyingPersonPanel : BaseWin {

    /// <summary>
    /// 1、查询数据发送网络命令
    /// 2、服务器返回时赋值数据
    /// 3、加载这里是时显示数据
    /// </summary>

    public QualifyInfoPanel QualifyInfoPanel; //段位信息

    //点击事件奖励展示
    public UIButton reWardClick;

    public PersonQInfoPanel infoPanel;                      //玩家资料
    public PersonQSeasonDataPanel dataPanel;                //赛季数据
    public PersonQFightInfoPanel fightInfoPanel;            //战况信息
    public PersonQOverInfoPanel OVerInfoPanel;              //赛季结束时间
    public PersonQBaseInfoPanel baseInfoPanel;              //基本数据
    public override void Init()
    {
        base.Init();
        this.QualifyInfoPanel.InitPanel();

    }

    void Start()
    {
        QualifyingPersonData data = new QualifyingPersonData();
        infoPanel.InitPanel(this);
        dataPanel.InitPanel(this);
        fightInfoPanel.InitPanel(this);
        OVerInfoPanel.InitPanel(this);
        baseInfoPanel.InitPanel(this);
    }
    
    void OnDestroy()
    {
    }
    
    public void QualifyInfoPanelCallback(GameObject go)
    {
        this.QualifyInfoPanel.OpenPanel();
    }
	
    public void RefreshPanel(ManagerExcitingQualifying manager)
    {
    }

    public void OnEnterQualifyingWaitRoom()
    {
    }
}
