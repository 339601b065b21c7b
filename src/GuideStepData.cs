/// <summary>
/// The player's guide progress as the server keeps it (update server value slots 1 to 10).
/// </summary>
public class GuideStepData
{
    public int guideStepValue1;
    public int guideStepValue2;
    public int guideStepValue3;
    public int guideStepValue4;
    public int guideStepValue5;
    public int guideStepByJumpNode;
    public int compelGuideStep;
    public int firstFightStep;
    public int uavStepValue;
    public int gameADCount;

    /// <summary>
    /// The step that ends the compulsory guide; 1000 when it was played to the end.
    /// </summary>
    public int guideEndStep = 1000;
    public bool IsPassGuide;
    public int firstFightEndStepId;
    public int showOnlyMoveByBeforeAndAfter;
    public int showFromByWeapon;

    /// <summary>
    /// Saves the reached step of the compulsory guide on the server (slot 7; a skip saves the
    /// final step there), and the step a skipped guide was left at (slot 6).
    /// </summary>
    public void UpdateCurrSaveNode(int node, bool isJump)
    {
        compelGuideStep = node;
        new NetSendUpdateServerValue(7, isJump ? guideEndStep : node);
        if (isJump)
        {
            guideStepByJumpNode = node;
            new NetSendUpdateServerValue(6, node);
        }
    }
}
