/*
 * Creates a buff GameObject from buff data and initialises it. Only the Invincible type is built;
 * unknown ids and other types return null.
 */
using UnityEngine;

public class BuffFactory
{
    public static BuffBase CreateBuff(int buffId, int targetId, int skillId)
    {
        // Read here only to pick the type; Init loads the same data again.
        Buffdata data = XmlsManager.Inst.buffdata.getDataById(buffId);
        if (data == null)
        {
            Debug.LogError("CreateBuff == NULL");
            return null;
        }

        GameObject go = new GameObject(data.name);
        BuffBase buff = null;
        

        if (data.type == (int)BuffType.Invincible)
        {
            buff = go.AddComponent<BuffInvincible>();
        }
        else
        {
            return null;
        }

        if (buff != null)
        {
            buff.Init(buffId, targetId, skillId);
        }

        return buff;
    }
}
