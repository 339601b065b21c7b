/*
 * Each frame gives a custom shader the position of a sun object relative to this renderer. Start
 * finds the object tagged Sun or creates it. Update forces the material onto the named shader,
 * then casts a ray toward the sun on the mask layer: an unobstructed ray sets _Close to 0 and
 * _SunPos, and a hit sets _Close to 1.
 */
using UnityEngine;
/// <summary>
/// 太阳控制器，用来控制角色受到太阳光的角度
/// </summary>
[ExecuteInEditMode]
public class LightController : MonoBehaviour
{
    private const string SHADER_NAME = "Custom/Simulation World Light Anisotropic New";
    public const float LENGTH = 3;
    public const string SUN = "Sun";

    public Transform terget;
    public LayerMask mask = 1 << 8;//只检测主角

    Material shader;
    Vector4 sunPosition;
    Transform self;
    RaycastHit mHit;

	void Start ()
    {
        self = transform;
        //创建太阳位置
        GameObject gobj = GameObject.FindGameObjectWithTag(SUN);
        if (gobj==null)
        {
            gobj = new GameObject(SUN);
            gobj.transform.position  = new Vector3(28f, 145f, 37);
            gobj.tag = SUN;
        }
        terget = gobj.transform;
        
        shader = renderer.sharedMaterial;
	}

	void Update ()
    {
        if (shader.shader.name!=SHADER_NAME)
        {
            shader.shader = Shader.Find(SHADER_NAME);
        }

        //修改太阳位置
        Vector3 dir = terget.position - self.position;
        // Clamps the vertical component to at least 1 so the ray always points upward; e.g. a sun
        // at the same height gives dir.y 1.
        dir.y = dir.y < 1 ? 1f : dir.y;

        //新增射线检测
        if (!Physics.Raycast(self.position,dir,out mHit,200f,mask.value))
        {
            sunPosition = self.position + dir.normalized * LENGTH;
            shader.SetInt("_Close", 0);
            shader.SetVector("_SunPos", sunPosition);
        }
        else
        {
            shader.SetInt("_Close", 1);
        }
	}
}
