/*
 * Simulates automatic-rifle recoil on the object it is attached to and marks where each shot
 * lands. Update fires once per CycleTime, lowers the continuous shot count every 0.4 seconds, and
 * eases the rotation back toward the rest rotation captured in Start. Fire raises vertical and
 * lateral kick with shotCount, tilts the object, and passes the angles to DrawPoint. DrawPoint
 * adds a random offset from CalShootDir, raycasts and spawns a RedPoint at the hit.
 */
using UnityEngine;

public class FPSTest : MonoBehaviour
{
    private float kickUp;                //Vertical recoil
    private float kickLateral;          //Horizontal recoil
    private float shotCount;            //Continuous shot count
    private float _clip;                 //Bullet clip
    private int dir;                    //Recoil direction
    private GunData data;

    public GameObject RedPoint;          //Point of the hit
    public Transform Parent;

    private Vector3 initPos = Vector3.zero;
    private Vector3 angle = Vector3.zero;            //Euler angles of the gun

    private float _time;
    private float _startTime;
    private Quaternion _rot;
    private float vecSpread = 0.0275f;

    private float Accuracy = 0.35f;         //Inaccuracy
    private float m_flDecreaseShotsFired = 0.4f;
    private float MaxX;
    private float _cdTime;

    //Initializing parameters
    void Start()
    { 
        data = new GunData(1, 0.375f, 0.175f, 0.0375f, 5.75f, 1.75f, 8,0.0955f);
        dir = 1;
        _time = Time.realtimeSinceStartup;
        _cdTime = Time.realtimeSinceStartup;
        _rot = transform.localRotation;
        // Upward pitch limit used by DrawPoint: rest pitch minus Up_max, so a rest pitch of 0
        // gives -5.75, since negative Euler x tilts up.
        MaxX = ParseEuler(_rot.eulerAngles.x)-data.Up_max;
        

        //AK47 inaccuracy
        data.MaxInaccuracy = 1.25f;
        data.AccuracyDivisor = 200.0f;
        data.AccuracyOffset = 0.35f;
    }
	
	// Update is called once per frame
	void Update () {

        //Reset continuously shot count.
        if (shotCount >0&&Time.realtimeSinceStartup > _cdTime)
        {
            // While firing every 0.0955 seconds, about four shots are added per 0.4-second
            // decrement, so the count only falls during pauses.
            _cdTime = Time.realtimeSinceStartup + m_flDecreaseShotsFired;
            shotCount--;
        }
        
        if (Time.realtimeSinceStartup - _time > data.CycleTime)
        {
            _time = Time.realtimeSinceStartup;
            Fire(_rot.eulerAngles);  
        }
        // Snaps to rest within 0.1 degrees; otherwise it closes 4% of the remaining angle per
        // frame, so recovery speed depends on frame rate.
        if (Quaternion.Angle(transform.localRotation,_rot)<0.1f)
        {
            transform.localRotation = _rot;
        }
        else
        {
            transform.localRotation = Quaternion.Lerp(transform.localRotation, _rot, 0.04f);
        }

    }

    /// <param name="fireViewPoint">Input: Angle of camera </param>
    public void Fire(Vector3 fireViewPoint)
    {
            // Kick builds on whatever recovery has not yet undone; yaw is remapped so it can be
            // clamped against plus or minus Later_max.
            angle=transform.localRotation.eulerAngles;
            angle.y = ParseEuler(angle.y);
        
            // _clip starts at 0, rises once per shot and is not reset here, so only 31 shots fire.
            if (_clip <= 30)
            {
                //AK47 Shooting method
                vecSpread = 0.0275f + Accuracy;
                // vecSpread above used the previous shot's Accuracy. With 5 shots, 125/200 + 0.35
                // = 0.975; with 6, 1.43 is capped to 1.25.
                Accuracy = (shotCount * shotCount * shotCount / data.AccuracyDivisor) + data.AccuracyOffset;
                if (Accuracy > data.MaxInaccuracy)
                {
                    Accuracy = data.MaxInaccuracy;
                }
               
                if (shotCount == 1)
                {
                    kickUp = data.Up_base;
                    kickLateral = data.Lateral_base;

                }
                else
                {
                    // With shotCount 4, kickUp = 1 + 4 * 0.175 = 1.7 and kickLateral = 0.375 + 4 *
                    // 0.0375 = 0.525.
                    kickUp = data.Up_base + shotCount * data.Up_modifier;
                    kickLateral = data.Lateral_base + shotCount * data.Lateral_modifier;
                }

                //Simulated horizontal direction recoil
                if (dir == 1)
                {
                    angle.y += kickLateral;
                    if (angle.y > data.Later_max)
                    {
                        angle.y = data.Later_max;
                    }
                }
                else
                {
                    angle.y -= kickLateral;
                    if (angle.y < -1 * data.Later_max)
                    {
                        angle.y = -1 * data.Later_max;
                    }
                }

                angle.x -= kickUp;
                if (angle.x < -1 * data.Up_max)
                {
                    angle.x = -1 * data.Up_max;
                }

                // The int overload excludes the upper bound, giving 0 to 7, so there is a 1 in 8
                // chance that dir toggles between 1 and 0.
                int ran = Random.Range(0, data.Direction_change);
                if (ran == 0)
                    dir = 1 - dir;


                angle.y = Mathf.Clamp(angle.y, -data.Later_max, data.Later_max);

                _clip += 1;
                shotCount += 1;

                DrawPoint(angle);
            }
    }

    /// <summary>
    /// Instantiate a red point on the wall
    /// </summary>
    /// <param name="angle">Angle of the direction.</param>
    public void DrawPoint(Vector3 angle)
    {
        Quaternion rot = Quaternion.Euler(angle.x, angle.y, angle.z);
        Vector3 ran=CalShootDir();

        Quaternion rot1 = Quaternion.Euler(ran.x, ran.y, 0);
        
        Vector3 _newDir = rot1*Vector3.forward;
        float _x = ParseEuler(rot.eulerAngles.x);

        if (_x< MaxX)
        {
            rot = Quaternion.Euler(MaxX, rot.eulerAngles.y, rot.eulerAngles.z);
        }

        // Set before TransformDirection so the offset is turned into world space by the kicked
        // rotation.
        transform.localRotation = rot;
        _newDir = transform.TransformDirection(_newDir);

        Debug.DrawLine(transform.position, transform.position + _newDir*100, Color.red, 1f);

        Ray _r = new Ray(transform.position, _newDir);
        RaycastHit _result;
        // Only hits within 100 units leave a mark, parented under Parent.
        if (Physics.Raycast(_r, out _result, 100))
        {
            GameObject n = Instantiate(RedPoint) as GameObject;
            n.transform.parent = Parent;
            n.transform.position = _result.point;
            n.transform.localScale = Vector3.one;
            n.transform.localRotation = Quaternion.identity;
        }
   

    }

    /// <summary>
    /// Assist function to simulate recoil
    /// </summary>
    public Vector3 CalShootDir()
    {
        Vector3 Dir = Vector3.zero;
        // Summing two uniform values gives -1 to 1, clustered near 0.
        float x = Random.Range(-0.5f,0.5f)+ Random.Range(-0.5f, 0.5f);
        float y = Random.Range(-0.5f, 0.5f) + Random.Range(-0.5f, 0.5f);
        
        float _x = kickLateral * x*vecSpread;
        // Multiplied by dir, so this offset is zero while dir is 0. For the x offset, kickLateral
        // 0.525, x 0.4 and vecSpread 0.5 give 0.105 degrees.
        float _y =kickUp*dir * vecSpread * y;
        Dir = new Vector3(_x, _y, 0);
        return Dir;
    }

    public float ParseEuler(float angle)
    {
        // Maps Euler angles above 270 to negative values, so 355 becomes -5 and 90 stays 90.
        if(angle>270)
        {
            angle =angle - 360;
        }
        return angle;
    }

  
}


/// <summary>
/// Tuning values for one weapon; fields not set by the constructor stay 0 until assigned.
/// </summary>
public class GunData
{
    public float Up_base;
    public float Lateral_base;
    public float Up_modifier;
    public float Lateral_modifier;
    public float Up_max;
    public float Later_max;
    public int Direction_change;
    public float SpreadRatio;
    public float SpreadOffset;
    public float AccuracyDivisor;
    public float AccuracyOffset;
    public float MaxInaccuracy;
    public float CycleTime;
    public float flDecreaseShotsFired;

    public GunData(float up, float lateral
         , float up_m, float lateral_m
         , float up_max, float later_max, int dir,float cycleTime)
    {
        Up_base = up;
        Lateral_base = lateral;
        Up_modifier = up_m;
        Lateral_modifier = lateral_m;
        Up_max = up_max;
        Later_max = later_max;
        Direction_change = dir;
        CycleTime = cycleTime;
    }

}
