/*
 * Moves a button to a target position, either directly or, in TheMutex mode, along a direction
 * measured from the last layer-5 collider it entered. The trigger callbacks record that collider's
 * position, derive range from the two collider heights and set isInTriger. RefreshPosition then
 * uses those values. After every move, local x is clamped to zero or more.
 */
using UnityEngine;

public class FightUIButtonTriger : MonoBehaviour
{
    public enum MoveType
    {
        Normal,
        TheMutex,
    }

    public bool isInTriger = false;

    private Vector3 targetPosition;
    private Vector3 trigerPosition;
    private Vector3 selfColliderSize;
    private Vector3 trigerColliderSize;

    /// <summary>
    /// Used until the first trigger entry replaces it.
    /// </summary>
    private float range = 80; // 判定圆盘半径
    public MoveType _type = MoveType.Normal;

    void Start()
    {
        // Requires a BoxCollider here; its height feeds the range formula.
        selfColliderSize = transform.GetComponent<BoxCollider>().size;
    }

    void Update()
    {

    }

    public void RefreshPosition(Vector3 vPosition )
    {
        targetPosition = vPosition;

        if (_type == MoveType.Normal )
        {
            transform.position = targetPosition;
        }else if (_type == MoveType.TheMutex)
        {

            Vector3 Initiator = transform.InverseTransformPoint(trigerPosition);
            Vector3 target = transform.InverseTransformPoint(targetPosition);
            

                
            Vector3 dir = target - Initiator;


                if (dir.magnitude > range)
                { // 如果超过最大移动距离，直接移动到目标位置
                    transform.position = targetPosition;
                }
                else if (dir.magnitude != 0)
                {
                    // Rescales dir to exactly range length: with range 80 and dir (30,40,0),
                    // magnitude 50, tempMove is (48,64,0); this plus Initiator is added to
                    // localPosition.
                    Vector3 tempMove = dir * range / dir.magnitude;
                    Vector3 toMovePositon = tempMove + Initiator;
                    transform.localPosition = transform.localPosition + toMovePositon;
                }
            
        }

        Vector3 res = transform.localPosition;
        if (res.x <  0)
        {
            res.x = 0;
        }

        transform.localPosition = res;

    }


    void OnTriggerEnter(Collider other)
    {
        if  (other.transform.gameObject.layer != 5 )
        {
            return;
        }

        trigerPosition = other.transform.position;
        trigerColliderSize = other.transform.GetComponent<BoxCollider>().size;
        // A quarter of this collider's height plus half of the other's: heights 40 and 60 give 10
        // + 30 = 40.
        range = selfColliderSize.y / 2 / 2 + trigerColliderSize.y / 2 ;
        isInTriger = true;
    }


    void OnTriggerExit(Collider other)
    {
        if (other.transform.gameObject.layer != 5)
        {
            return;
        }

        isInTriger = false;
    }


    void OnTriggerStay(Collider other)
    {
        if (other.transform.gameObject.layer != 5)
        {
            return;
        }
    }

  

}
