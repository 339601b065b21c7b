/*
 * Guide message identifiers with explicit hexadecimal values that rise by one per member, from
 * GUIDE_INIT at 0x1fa5 to GUIDE_UAV_EFFECT_CHANGE_PART1 at 0x1fd5, forty-nine codes in all.
 */
using System;
[Serializable]
public enum GUIDE_MSG
{
    /// <summary>
    /// Every value is explicit, so reordering members keeps each code; 0 names no member, so a
    /// default-initialized field matches none of them.
    /// </summary>
    GUIDE_INIT = 0x1fa5,
    GUIDE_STEP_START = 0x1fa6,
    GUIDE_STEP_END = 0x1fa7,
    GUIDE_KILL_DATA = 0x1fa8,
    GUIDE_CREATE_GUIDE_BOT = 0x1fa9,
    /// <summary>
    /// GUIDE_OVER at 0x1faa lies early in the block, not at its end, and later codes follow it.
    /// </summary>
    GUIDE_OVER = 0x1faa,
    GUIDE_CAMERA_SELECT = 0x1fab,
    GUIDE_SCENCE_CAMERA_CHANGE = 0x1fac,
    GUIDE_CREATE_PLAYER = 0x1fad,
    GUIDE_CREATE_BLUE_TARGET = 0x1fae,
    GUIDE_LOOKAT_CHANGE = 0x1faf,
    GUIDE_DESTROY_BLUE_TARGET = 0x1fb0,
    GUIDE_TRIGGER_POINT_CHANGE = 0x1fb1,
    GUIDE_FIRST_STATE_CHANGE = 0x1fb2,
    GUIDE_CAMERA_CHANGE_BY_POINT = 0x1fb3,
    GUIDE_KILL_COUNT = 0x1fb4,
    GUIDE_PICK_UP_WEAPON = 0x1fb5,
    GUIDE_FIRE_CHANGE = 0x1fb6,
    GUIDE_MOVE_CHANGE = 0x1fb7,
    GUIDE_DESTROY_CAMERA_ANIMATION = 0x1fb8,
    GUIDE_CREATE_AUTO_DESTROY_BOT = 0x1fb9,
    GUIDE_CHANGE_WEAPON_UI = 0x1fba,
    GUIDE_SELECT_WEAPON = 0x1fbb,
    GUIDE_SHOW_FRAME_BY_SELECT_FIGHT = 0x1fbc,
    GUIDE_SETTING_LINE_POINT = 0x1fbd,
    GUIDE_REMOVE_LINE = 0x1fbe,
    GUIDE_SHOW_SINGLE_ITEM_EFFECT = 0x1fbf,
    GUIDE_PLAY_BG_SOUND = 0x1fc0,
    GUIDE_CLOSE_BG_SOUND = 0x1fc1,
    GUIDE_SET_BG_SOUND_VOLUME = 0x1fc2,
    GUIDE_MAIN_MENU_MASK_CHANGE = 0x1fc3,
    GUIDE_PART_END = 0x1fc4,
    GUIDE_ESPORTS_EFFECT_CHANGE = 0x1fc5,
    GUIDE_MAIN_MENU_EFFECT = 0x1fc6,
    GUIDE_LEVEL_CHANGE = 0x1fc7,
    GUIDE_SHOW_LUCKRANGE_EFFECT = 0x1fc8,
    GUIDE_SHOW_SETTING_EFFECT = 0x1fc9,
    GUIDE_SHOW_QUICK_TASK_EFFECT = 0x1fca,
    GUIDE_FIGHT_COUNT = 0x1fcb,
    GUIDE_PASS = 0x1fcc,
    GUIDE_CHANGE_SPECIFIC_UI = 0x1fcd,
    /// <summary>
    /// The UAV messages occupy 0x1fce to 0x1fd1, and their part-one variant sits last at 0x1fd5.
    /// </summary>
    GUIDE_UAV_CHANGE = 0x1fce,
    GUIDE_UAV_EFFECT_CHANGE = 0x1fcf,
    GUIDE_UAV_BTN_EFFECT_CHANGE = 0x1fd0,
    GUIDE_UAV_EFFECT_END_CHANGE = 0x1fd1,
    GUIDE_RAID_EFFECT_CHANGE = 0x1fd2,
    GUIDE_RAID_EFFECT_END_CHANGE = 0x1fd3,
    GUIDE_FIGHT_BTN_CHANGE = 0x1fd4,
    /// <summary>
    /// This is the highest code in use, so the next value above it is 0x1fd6.
    /// </summary>
    GUIDE_UAV_EFFECT_CHANGE_PART1 = 0x1fd5
}
