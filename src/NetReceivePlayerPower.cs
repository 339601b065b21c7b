/*
 * Reads an id, power, the power cooldown and an in-resume flag. Power and cooldown are stored on
 * the player; the flag is kept only in a private field.
 */
using UnityEngine;
using CS.Net;

public class NetReceivePlayerPower {

    private int vPower;
    private int vPowerCD;
    private int isInResume;
    public NetReceivePlayerPower(NetPacket packet)
    {
        NetBitStream bs = new NetBitStream();

        bs.BeginRead(packet);

        int id = bs.ReadInt();
        vPower = bs.ReadInt();
        vPowerCD = bs.ReadInt();
        isInResume = bs.ReadInt();

        GameProData.Inst().player.me.power = vPower;
        GameProData.Inst().player.me.powerCD = vPowerCD;

        Debug.Log("vPower = " + vPower + ",vPowerCD = " + vPowerCD);
    }
}
