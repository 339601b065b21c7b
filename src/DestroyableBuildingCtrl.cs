// The project's building that can be destroyed (missing from src/): its id and hit points, and who to tell when they change.
using UnityEngine;

public class DestroyableBuildingCtrl : MonoBehaviour
{
    public int id;
    public int mHPMax;
    public int mHPCur;
    public Callback onHPChange;
}
