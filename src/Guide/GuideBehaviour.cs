namespace Guide
{
    /// <summary>
    /// 引导动作枚举
    /// </summary>
    public enum GuideBehaviour
    {
        /// <summary>
        /// 空脚本
        /// </summary>
        GB_NONE = 0,
        /// <summary>
        /// 入场动画
        /// </summary>
        GB_CAMERA_ANIMATION = 1,
        /// <summary>
        /// 添加武器
        /// </summary>
        GB_ADD_WEAPON = 2,
        /// <summary>
        /// 切换主武器
        /// </summary>
        GB_SWITCH_MAIN_WEAPON = 3,
        /// <summary>
        /// 切换副武器
        /// </summary>
        GB_SWITCH_DEPUTY_WEAPON = 4,
        /// <summary>
        /// 移除主武器
        /// </summary>
        GB_DEL_MAIN_WEAPON = 5,
        /// <summary>
        /// 移除副武器
        /// </summary>
        GB_DEL_DEPUTY_WEAPON = 6,
        /// <summary>
        /// 武器落地
        /// </summary>
        GB_DROP_WEAPON = 7,
        /// <summary>
        /// 战斗摄像机注视
        /// </summary>
        GB_OPEN_FIGHT_LOOKAT = 8,
        /// <summary>
        /// 攻击返回
        /// </summary>
        GB_OPEN_FIGHT_ATTACK = 10,
        /// <summary>
        /// 开火切换移动
        /// </summary>
        GB_SWITCH_ATTACK = 12,
        /// <summary>
        /// 显示角色和UI
        /// </summary>
        GB_SHOW_ROLE_AND_UI = 13,
        /// <summary>
        /// 可点击
        /// </summary>
        GB_OPEN_FIGHT_UI_HANDLE = 15,
        /// <summary>
        /// 不可点击
        /// </summary>
        GB_OPEN_FIGHT_UI_UN_HANDLE = 16,
        /// <summary>
        /// 创建蓝色目标
        /// </summary>
        GB_CREATE_BLUE_TARGET = 17,
        /// <summary>
        /// 删除蓝色目标
        /// </summary>
        GB_DEL_BLUE_TARGET = 18,
        /// <summary>
        /// 创建敌人
        /// </summary>
        GB_CREATE_ENEMY = 19,
        /// <summary>
        /// 击杀计数
        /// </summary>
        GB_KILL_COUNT = 20,
        /// <summary>
        /// 触发点触发（更改目标点位置）
        /// </summary>
        GB_TRIGGER_POINT_ADVANCE = 21,
        /// <summary>
        /// 离开战斗场景
        /// </summary>
        GB_LEAVE_GUIDE_SCENCE = 22,
        /// <summary>
        /// 在主界面点击开火教程
        /// </summary>
        GB_MAIN_SCENCE_BTN_CLICK = 23,
        /// <summary>
        /// 获取道具的动画表现
        /// </summary>
        GB_GET_ITEM_LOCAL = 24,
        /// <summary>
        /// 引导谈话
        /// </summary>
        GB_GUIDE_TALK = 25,
        /// <summary>
        /// 切换武器
        /// </summary>
        GB_WEAPON_SWITCH = 26,
        /// <summary>
        /// 检查左键拖动
        /// </summary>
        GB_CHECK_CILIK = 27,
        /// <summary>
        /// 关闭战斗教程UI
        /// </summary>
        GB_CLOSE_FIGHT_UI = 28,
        /// <summary>
        /// 移动到达目标点
        /// </summary>
        GB_ARRIVE_TARGET = 29,
        /// <summary>
        /// 开始移动
        /// </summary>
        GB_OPEN_ROLE_MOVE = 30,
        /// <summary>
        /// 等待用户输入
        /// </summary>
        GB_WAIT_STEP = 10000,
        /// <summary>
        /// 进入引导场景
        /// </summary>
        GB_ENTER_GUIDE_SCENCE = 32,
        /// <summary>
        /// 进入主场景
        /// </summary>
        GB_ENTER_MAIN_SCENCE = 33,
        /// <summary>
        /// 创建角色
        /// </summary>
        GB_CREATE_PLAYER = 34,
        /// <summary>
        /// 初始化角色状态
        /// </summary>
        GB_FIRST_PLAYER_STATE_CHANGE = 35,
        /// <summary>
        /// 通过触发点更改摄像机
        /// </summary>
        GB_CAMERA_CHANGE_BY_POINT = 36,
        /// <summary>
        /// 关闭最前边的窗口
        /// </summary>
        GB_CLOSE_LAST_WIN = 37,
        /// <summary>
        /// 创建敌人，触发器摧毁敌人
        /// </summary>
        GB_CREATE_AUTO_DESTROYENEMY = 38,
        /// <summary>
        /// 改变战斗界面
        /// </summary>
        GB_CHANGE_WEAPON_UI = 39,
        /// <summary>
        /// 改变准星颜色为红
        /// </summary>
        GB_JUDGE_CROSSHAIR_COLOR_RED = 40,
        /// <summary>
        /// 选择枪支
        /// </summary>
        GB_SELECT_WEAPON = 41,
        /// <summary>
        /// 检查准星
        /// </summary>
        GB_JUDGE_CROSSHAIR = 42,
        /// <summary>
        /// 检查枪支
        /// </summary>
        GB_DETECTION_CROSSHAIR = 43,
        /// <summary>
        /// 关闭教程界面
        /// </summary>
        GB_JUDGE_TASK_GET_REWARD = 44,
        /// <summary>
        /// 战斗教程返回主界面
        /// </summary>
        GB_GO_BACK_MAIN_SCENCE = 45,
        /// <summary>
        /// 通过触发点剧情爆破
        /// </summary>
        GB_TALK_PLOT = 46,
        /// <summary>
        /// 显示/隐藏遥感控制UI
        /// </summary>
        GB_CONTROLLER_GUIDE = 47,
        /// <summary>
        /// 选择战斗模式
        /// </summary>
        GB_SELECT_FIGHT_MODEL = 48,
        /// <summary>
        /// 移动战斗教程检查奔跑
        /// </summary>
        GB_CHECK_CILIK_RUN = 49,
        /// <summary>
        /// 玩家初始设置
        /// </summary>
        GB_SETTING_LINE_POINT = 50,
        /// <summary>
        /// 加载音效
        /// </summary>
        GB_LOAD_SOUND = 51,
        /// <summary>
        /// 开枪特效开启
        /// </summary>
        GB_SHOW_FIRE_EFFECT = 52,
        /// <summary>
        /// 捡武器特效开启
        /// </summary>
        GB_SHOW_PICK_BTN = 53,
        /// <summary>
        /// 单条特效显示
        /// </summary>
        GB_SHOW_SINGLE_EFFECT = 54,
        /// <summary>
        /// 引导背景音效
        /// </summary>
        GB_LOAD_BK_SOUND = 55,
        /// <summary>
        /// 关闭背景音效
        /// </summary>
        GB_CLOSE_BG_SOUND = 56,
        /// <summary>
        /// 分镜头谈话
        /// </summary>
        GB_GUIDE_PART_TALK = 57,
        /// <summary>
        /// 引导大喇叭
        /// </summary>
        GB_GUIDE_SEND_BROADCAST = 58,
        /// <summary>
        /// 切换开火按键
        /// </summary>
        GB_CHANGE_SHOOT = 59,
        /// <summary>
        /// 引导某把枪的按钮
        /// </summary>
        GB_SPECIFIC_WEAPON_BTN = 60,
        /// <summary>
        /// 触发大喇叭
        /// </summary>
        GB_GUIDE_SEND_BROADCAST_BY_EFFECT = 61,
        /// <summary>
        /// 存点
        /// </summary>
        GB_GUIDE_SAVE_NODE_BY_UAV = 62,
        /// <summary>
        /// 存点
        /// </summary>
        GB_GUIDE_SAVE_NODE_BY_ADVANCED = 63,
        /// <summary>
        /// 战斗主界面按钮显示
        /// </summary>
        GB_FIGHT_BTN_CHANGE = 64,
        /// <summary>
        /// 引导阶段的
        /// </summary>
        GB_SHOW_C4_AREA = 65,
        GB_GET_C4 = 66,
        /// <summary>
        /// 战斗最后面的C4引导结束，判断能不能出新手礼包等
        /// </summary>
        GB_ADCANCED_GUIDE_OVER = 67,
        GB_END = 10001,
        GB_CREATE_SHOW_AWP
    }
}
