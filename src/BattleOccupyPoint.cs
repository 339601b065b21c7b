// The project's area of the occupy mode: its particle ring takes the colour of the team holding it.
using UnityEngine;

public class BattleOccupyPoint : MonoBehaviour
{
    public void SetColorParticleSystem(Color color)
    {
        ParticleSystem[] systems = GetComponentsInChildren<ParticleSystem>(true);
        for (int i = 0; i < systems.Length; i++)
        {
            systems[i].startColor = color;
        }
    }
}
