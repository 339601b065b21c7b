/*
 * Left is 1 and Right is 2, so zero matches no named anchor.
 */
namespace UIFight
{
    public enum Anchor
    {
        Left = 1,
        Right,
    }
}
