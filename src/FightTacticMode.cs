/*
 * Supplies the phrase sets for the tactic panel. Each concrete mode fills six three-element arrays
 * in SetContent: localized button labels for the attack, defend and communicate categories, and
 * the tag strings those buttons send. Init loads that content and copies the manager's button
 * references. Refresh then records the chosen category and writes its three labels onto the phrase
 * buttons, and GetTacticChat reads a button's tag from the category Refresh last recorded.
 */
using UnityEngine;

/// <summary>
/// Default phrase set, used for every game mode the manager does not list as burst or PvE.
/// </summary>
public class FightTacticModeNormal : FightTacticMode
{
    public override TacticMode mode
    {
        get { return TacticMode.Normal; }
    }

    /// <summary>
    /// Label i and tag i of a category belong to the same button: att[0] is shown on the first
    /// phrase button and attCT[0] is what that button sends.
    /// </summary>
    protected override void SetContent()
    {
        string strBtn1, strBtn2, strBtn3, strBtn4, strBtn5, strBtn6, strBtn7, strBtn8, strBtn9;

        strBtn1 = LanguageManager.GetText("FIGHT_TIP_TACTIC_NORMAL_1");
        strBtn2 = LanguageManager.GetText("FIGHT_TIP_TACTIC_NORMAL_2");
        strBtn3 = LanguageManager.GetText("FIGHT_TIP_TACTIC_NORMAL_3");
        strBtn4 = LanguageManager.GetText("FIGHT_TIP_TACTIC_NORMAL_4");
        strBtn5 = LanguageManager.GetText("FIGHT_TIP_TACTIC_NORMAL_5");
        strBtn6 = LanguageManager.GetText("FIGHT_TIP_TACTIC_NORMAL_6");
        strBtn7 = LanguageManager.GetText("FIGHT_TIP_TACTIC_NORMAL_7");
        strBtn8 = LanguageManager.GetText("FIGHT_TIP_TACTIC_NORMAL_8");
        strBtn9 = LanguageManager.GetText("FIGHT_TIP_TACTIC_NORMAL_9");

        att = new string[] { strBtn1, strBtn2, strBtn3 };
        def = new string[] { strBtn4, strBtn5, strBtn6 };
        comm = new string[] { strBtn7, strBtn8, strBtn9 };

        attCT = new string[] { "<TACTIC>ATT_FORWARD</TACTIC>", "<TACTIC>ATT_COVERME</TACTIC>", "<TACTIC>ATT_MOBPLACE_ALL</TACTIC>" };
        defCT = new string[] { "<TACTIC>DEFEND_FINDTARGET</TACTIC>", "<TACTIC>DEFEND_SUPPORT</TACTIC>", "<TACTIC>DEFEND_STANDFAST</TACTIC>" };
        commCT = new string[] { "<TACTIC>COMM_PERFECT</TACTIC>", "<TACTIC>COMM_STANDFAST</TACTIC>", "<TACTIC>COMM_RECEIVE</TACTIC>" };
    }
}

/// <summary>
/// Uses the normal set's tags except the second and third attack tags and the third defend tag,
/// which it replaces with its own.
/// </summary>
public class FightTacticModeBurst : FightTacticMode
{
    public override TacticMode mode
    {
        get { return TacticMode.Burst; }
    }

    protected override void SetContent()
    {
        string strBtn1, strBtn2, strBtn3, strBtn4, strBtn5, strBtn6, strBtn7, strBtn8, strBtn9;

        strBtn1 = LanguageManager.GetText("FIGHT_TIP_TACTIC_BURST_1");
        strBtn2 = LanguageManager.GetText("FIGHT_TIP_TACTIC_BURST_2");
        strBtn3 = LanguageManager.GetText("FIGHT_TIP_TACTIC_BURST_3");
        strBtn4 = LanguageManager.GetText("FIGHT_TIP_TACTIC_BURST_4");
        strBtn5 = LanguageManager.GetText("FIGHT_TIP_TACTIC_BURST_5");
        strBtn6 = LanguageManager.GetText("FIGHT_TIP_TACTIC_BURST_6");
        strBtn7 = LanguageManager.GetText("FIGHT_TIP_TACTIC_BURST_7");
        strBtn8 = LanguageManager.GetText("FIGHT_TIP_TACTIC_BURST_8");
        strBtn9 = LanguageManager.GetText("FIGHT_TIP_TACTIC_BURST_9");

        att = new string[] { strBtn1, strBtn2, strBtn3 };
        def = new string[] { strBtn4, strBtn5, strBtn6 };
        comm = new string[] { strBtn7, strBtn8, strBtn9 };

        attCT = new string[] { "<TACTIC>ATT_FORWARD</TACTIC>", "<TACTIC>ATT_MOBPLACE_A</TACTIC>", "<TACTIC>ATT_MOBPLACE_B</TACTIC>" };
        defCT = new string[] { "<TACTIC>DEFEND_FINDTARGET</TACTIC>", "<TACTIC>DEFEND_SUPPORT</TACTIC>", "<TACTIC>DEFEND_FINDBOMB</TACTIC>" };
        commCT = new string[] { "<TACTIC>COMM_PERFECT</TACTIC>", "<TACTIC>COMM_STANDFAST</TACTIC>", "<TACTIC>COMM_RECEIVE</TACTIC>" };
    }
}

/// <summary>
/// Every tag here is its own, none shared with the other two sets.
/// </summary>
public class FightTacticModePve : FightTacticMode
{
    public override TacticMode mode
    {
        get { return TacticMode.Pve; }
    }

    protected override void SetContent()
    {
        string strBtn1 = LanguageManager.GetText("FIGHT_TIP_TACTIC_PVE_1");
        string strBtn2 = LanguageManager.GetText("FIGHT_TIP_TACTIC_PVE_2");
        string strBtn3 = LanguageManager.GetText("FIGHT_TIP_TACTIC_PVE_3");

        string strBtn4 = LanguageManager.GetText("FIGHT_TIP_TACTIC_PVE_4");
        string strBtn5 = LanguageManager.GetText("FIGHT_TIP_TACTIC_PVE_5");
        string strBtn6 = LanguageManager.GetText("FIGHT_TIP_TACTIC_PVE_6");

        string strBtn7 = LanguageManager.GetText("FIGHT_TIP_TACTIC_PVE_7");
        string strBtn8 = LanguageManager.GetText("FIGHT_TIP_TACTIC_PVE_8");
        string strBtn9 = LanguageManager.GetText("FIGHT_TIP_TACTIC_PVE_9");

        att = new string[] { strBtn1, strBtn2, strBtn3 };
        def = new string[] { strBtn4, strBtn5, strBtn6 };
        comm = new string[] { strBtn7, strBtn8, strBtn9 };

        attCT = new string[] { "<TACTIC>PVE_ATT_ONE</TACTIC>", "<TACTIC>PVE_ATT_TWO</TACTIC>", "<TACTIC>PVE_ATT_THREE</TACTIC>" };
        defCT = new string[] { "<TACTIC>PVE_DEF_ONE</TACTIC>", "<TACTIC>PVE_DEF_TWO</TACTIC>", "<TACTIC>PVE_DEF_THREE</TACTIC>" };
        commCT = new string[] { "<TACTIC>PVE_COM_ONE</TACTIC>", "<TACTIC>PVE_COM_TWO</TACTIC>", "<TACTIC>PVE_COM_THREE</TACTIC>" };
    }
}

public abstract class FightTacticMode
{
    /// <summary>
    /// Written only by Refresh and read by GetTacticChat, so a sent tag comes from the category
    /// whose labels were last shown; before the first Refresh it holds the enum's default value.
    /// </summary>
    public TacticType type;

    /// <summary>
    /// Filled by SetContent; TacticAtt, TacticDef and TacticComm read indices 0 to 2 of the label
    /// arrays, so each needs at least three entries.
    /// </summary>
    protected string[] att;
    protected string[] def;
    protected string[] comm;
    protected string[] attCT;
    protected string[] defCT;
    protected string[] commCT;

    public abstract TacticMode mode
    {
        get;
    }

    protected abstract void SetContent();

    protected GameObject mBtnAtt;
    protected GameObject mBtnDef;
    protected GameObject mBtnComm;

    protected GameObject mBtnTactic1;
    protected GameObject mBtnTactic2;
    protected GameObject mBtnTactic3;

    /// <summary>
    /// SetContent runs first so the arrays exist before any Refresh; the stored button fields refer
    /// to the same objects the manager holds.
    /// </summary>
    public void Init(FightTacticManager mgr)
    {
        SetContent();

        mBtnAtt = mgr.mBtnAtt;
        mBtnDef = mgr.mBtnDef;
        mBtnComm = mgr.mBtnComm;

        mBtnTactic1 = mgr.mBtnTactic1;
        mBtnTactic2 = mgr.mBtnTactic2;
        mBtnTactic3 = mgr.mBtnTactic3;
    }

    /// <summary>
    /// The button enum is cast to byte and used directly as the array index, so the three buttons
    /// must map to 0, 1 and 2.
    /// </summary>
    public virtual string GetTacticChat(TacticBtn btn)
    {
        switch (type)
        {
            case TacticType.ATT:
                return attCT[(byte)btn];
            case TacticType.DEF:
                return defCT[(byte)btn];
            case TacticType.COMM:
                return commCT[(byte)btn];
            // Reached only when type holds a value other than the three categories; no tag is
            // produced then.
            default:
                return string.Empty;
        }
    }

    /// <summary>
    /// The category is stored before relabelling so a later GetTacticChat matches the screen; a
    /// value outside the three categories is stored but leaves the labels unchanged.
    /// </summary>
    public virtual void Refresh(TacticType type)
    {
        this.type = type;
        switch (type)
        {
            case TacticType.ATT:
                TacticAtt();
                break;
            case TacticType.DEF:
                TacticDef();
                break;
            case TacticType.COMM:
                TacticComm();
                break;
        }
    }

    protected void TacticAtt()
    {
        // Only the first UILabel found on or under each button is rewritten.
        mBtnTactic1.GetComponentInChildren<UILabel>().text = att[0];
        mBtnTactic2.GetComponentInChildren<UILabel>().text = att[1];
        mBtnTactic3.GetComponentInChildren<UILabel>().text = att[2];
    }
    protected void TacticDef()
    {
        mBtnTactic1.GetComponentInChildren<UILabel>().text = def[0];
        mBtnTactic2.GetComponentInChildren<UILabel>().text = def[1];
        mBtnTactic3.GetComponentInChildren<UILabel>().text = def[2];
    }
    protected void TacticComm()
    {
        mBtnTactic1.GetComponentInChildren<UILabel>().text = comm[0];
        mBtnTactic2.GetComponentInChildren<UILabel>().text = comm[1];
        mBtnTactic3.GetComponentInChildren<UILabel>().text = comm[2];
    }
}
