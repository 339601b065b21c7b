// The project's building that can be destroyed: its id and hit points, and who to tell when they change.
using UnityEngine;

public class DestroyableBuildingCtrl : MonoBehaviour
{
    public int id;
    public int mHPMax;
    public Callback onHPChange;
    private int _hpCur;

    public int mHPCur
    {
        get { return _hpCur; }
        set
        {
            bool changed = _hpCur != value;
            _hpCur = value;
            if (changed && onHPChange != null)
            {
                onHPChange();
            }
        }
    }
}
