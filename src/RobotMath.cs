/*
 * Small helpers for names, bit flags and random points. It strips trailing zero bytes from a
 * string's UTF-8 form, sets and reads single bits of a 32-bit int, and picks random points around
 * an origin on the XZ plane while keeping its Y. It also maps a mode number to a mode name.
 */
using UnityEngine;
using System;
using System.Text;

public static class RobotMath
{
    public static string GetAvailableName(string vName)
    {
        // Only the empty string is caught here. A null name reaches Encoding.GetBytes, which
        // throws ArgumentNullException.
        if (vName == string.Empty)
        {
            return string.Empty;
        }
        Byte[] utf8Buff = System.Text.Encoding.UTF8.GetBytes(vName);
        int buffLen = utf8Buff.Length;
        int endIndex = 0;
        // Walks back from the last byte to the last non-zero one. A four-byte buffer whose last
        // two bytes are zero gives endIndex 1, so two bytes are decoded. If every byte is zero,
        // endIndex stays 0 and one byte is kept.
        while ((--buffLen) > -1)
        {
            if (utf8Buff[buffLen] != 0x0)
            {
                endIndex = buffLen;
                break;
            }
        }

        return System.Text.Encoding.UTF8.GetString(utf8Buff, 0, endIndex + 1);
    }

    /// <summary>
    /// 置位
    /// </summary>
    /// <param name="value"></param>
    /// <param name="index"></param>
    /// <returns></returns>
    public static int SetSignInVerify(int value, int index)
    {
        // Shift binds tighter than OR: index 3 on value 1 gives 8 | 1 = 9. C# uses only the low
        // five bits of the shift count, so index 32 acts like 0.
        return 1 << index | value;
    }

    /// <summary>
    /// 获得把位
    /// </summary>
    /// <param name="value"></param>
    /// <returns></returns>
    public static bool[] GetSignInVerify(int value)
    {
        // Entry i is true when bit i is set, so value 9 gives true at 0 and 3. A negative value
        // sets entry 31.
        bool[] temp = new bool[32];

        for (int i = 0; i < 32; i++)
        {
            temp[i] = (1 << i & value) != 0;
        }

        return temp;
    }

    /// <summary>
    /// 按位与取值
    /// </summary>
    /// <param name="value"></param>
    /// <param name="index"></param>
    /// <returns></returns>
    public static int GetBitByIndex (int value,int index)
    {
        // Returns the masked bit's value, not 0 or 1: value 9 with index 3 gives 8.
        return (1 << index & value);
    }
    /// <summary>
    /// 设置就近的目标坐标位置
    /// </summary>
    /// <param name="origin"></param>
    /// <param name="patrolPos"></param>
    /// <param name="radius"></param>
    /// <returns></returns>
    public static Vector3 GeTargetNearPos(Vector3 origin, Vector3 patrolPos, float radius)
    {
        float tempX = Mathf.Sign(origin.x - patrolPos.x) * 1f;

        float tempZ = Mathf.Sign(origin.z - patrolPos.z) * UnityEngine.Random.Range(0, 2) == 0f ? -1 : 1;

        // The range runs from zero to sign*radius, so each offset keeps its sign. Mathf.Sign
        // returns 1 for zero, so when origin.x >= patrolPos.x the X offset lies in [0, radius],
        // and otherwise in [-radius, 0].
        tempX = tempX < 0 ? UnityEngine.Random.Range(tempX * radius, 0) : UnityEngine.Random.Range(0, tempX * radius);
        tempZ = tempZ < 0 ? UnityEngine.Random.Range(tempZ * radius, 0) : UnityEngine.Random.Range(0, tempZ * radius);
        // The result is built around origin. The patrolPos argument only supplied the X direction
        // and is replaced here.
        patrolPos = new Vector3(origin.x + tempX, origin.y, origin.z + tempZ);

        return patrolPos;
    }
    /// <summary>
    /// 获取原来点
    /// </summary>
    /// <param name="pos"></param>
    /// <param name="spawnOffset"></param>
    /// <returns></returns>
    public static Vector3 GetOrigin(Vector3 pos, float spawnOffset)
    {
        // Each axis moves a random distance between half and all of spawnOffset, in a random
        // direction. With spawnOffset 4, x moves by 2..4 or by -4..-2, never less than 2. The int
        // Range(0, 2) excludes 2, so it yields 0 or 1.
        float temp1 = UnityEngine.Random.Range(spawnOffset * 0.5f, spawnOffset);
        int temp2 = UnityEngine.Random.Range(0, 2) == 0 ? -1 : 1;

        pos.x += temp1 * temp2;

        temp1 = UnityEngine.Random.Range(spawnOffset * 0.5f, spawnOffset);
        temp2 = UnityEngine.Random.Range(0, 2) == 0 ? -1 : 1;

        pos.z += temp1 * temp2;

        return pos;
    }

    public static void DoPlayerDamage(GameObject go, int damage)
    {
    }

    public static string GetPVEModel (int modelType)
    {
        switch (modelType)
        {
            case 1:
                return "Story";
            case 2:
                return "Mpb"; 
        }

        // Every modelType other than 2 gives "Story".
        return "Story";
    }
}
