/*
 * A serializable record holding only a group ID.
 */
namespace RobotAI.Struct
{
    [System.Serializable ]
    public class PathElem
    {
        public int groupID;
    }
}
