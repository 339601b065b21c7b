/*
 * Moves a thrown object along a simple ballistic path, one frame at a time. AddForce sets the
 * starting velocity and collision radius. GetDeltaVelocity is then called each frame with the
 * current position and returns the displacement to apply, probing sideways, up and down with
 * raycasts and bouncing off what it finds. Gravity is integrated into the stored velocity, and
 * once the object lands the method returns zero until the next AddForce. SetAudio supplies the
 * sound that subclasses can play through PlayHitSound.
 */
using UnityEngine;
using System;

[Serializable]
public class Parabola
{
    protected Vector3 direction;
    public bool ground = false;
    public bool groundspring = false;
    /// <summary>
    /// Fraction of horizontal speed kept after a wall or ceiling bounce.
    /// </summary>
    public float DAMPING = 0.2f;
    /// <summary>
    /// 碰撞球的半径。
    /// </summary>
    protected float radius = 0.5f;
    /// <summary>
    /// The ground check layer mask.
    /// </summary>
    public LayerMask groundCheckLayerMask = 256;
    /// <summary>
    /// The gravity.
    /// </summary>
    public float gravity = 10f;
    protected AudioSource _audio;
    protected Equipperformance _pef;
    
    public void SetAudio(AudioSource audio,Equipperformance pef)
    {
    _audio = audio;
    _pef = pef;
    }
    
    protected void PlayHitSound(){
        // Nothing plays until SetAudio has supplied both an audio source and equipment data. The
        // clip is the equipment's firewallSound asset, played at the player's sound volume.
        if (_audio!=null && _pef!=null)
        {
            _audio.PlayOneShot((AudioClip)AssetCache.Inst.LoadAsset(AssetType.AUDIO, _pef.firewallSound), SystemSetStaticData.PlayerSetSound);
        }
    }

    /// <summary>
    /// 添加一个受力。
    /// </summary>
    /// <param name='velocity'>
    /// Velocity.
    /// </param>
    /// <param name='groundspring'>弹簧地面
    /// Ground.
    /// </param>
    public virtual void AddForce(Vector3 velocity, float radius, bool groundspring)
    {
        // The velocity replaces any previous one rather than adding to it, and clearing ground
        // restarts motion after a landing.
        direction = velocity;
        ground = false;
        this.groundspring = groundspring;
        this.radius = radius;
    }

    /// <summary>
    /// 获取抛物线的速度向量。
    /// </summary>
    /// <returns>
    /// The delta velocity.
    /// </returns>
    /// <param name='position'>
    /// Position.
    /// </param>
    public virtual Vector3 GetDeltaVelocity(Vector3 position)
    {
        position = position - Vector3.up * 0.1f; //高度减少一点，方便相交

        // A landed object stays put without any raycasts.
        if (ground)
            return Vector3.zero;

        float dt = Time.deltaTime;
        Vector3 velocity = Vector3.zero;

        bool istouch = false;
        velocity = direction;
        velocity.y = 0;
        Ray mov_ray = new Ray(position, velocity);
        RaycastHit hit;
        // A wall counts as touched if it is within the radius or closer than this frame's
        // horizontal step. For example, speed 20 at dt 0.02 is a 0.4 step.
        if (Physics.Raycast(mov_ray, out hit, 6.0f, groundCheckLayerMask))
        {
            float dist = (position - hit.point).magnitude;
            istouch = (dist < (velocity * dt).magnitude);
            if (dist <= radius || istouch)
            {
                ColliderEnter(ref direction, hit);
                
            }
        }

        istouch = false;
        mov_ray = new Ray(position, Vector3.up);
        // The ceiling check only runs while the object is rising.
        if (direction.y > 0 && Physics.Raycast(mov_ray, out hit, 6.0f, groundCheckLayerMask))
        {
            float dist = (position - hit.point).magnitude;
            if (dist <= radius)
            {
                 
                ColliderEnter(ref direction, hit);
            }
        }

        // The downward ray starts back at the original height, while the distance is measured from
        // the lowered position.
        mov_ray = new Ray(position + Vector3.up * 0.1f, -Vector3.up);
        if (direction.y < 0 && Physics.Raycast(mov_ray, out hit, 6.0f, groundCheckLayerMask))
        {
            float dist = (position - hit.point).magnitude;
            if (dist <= radius)
            {
                // A springy floor reflects the velocity at 60% while the object falls faster than
                // 0.03, and lands it once the fall is slower. A non-springy floor lands it at
                // once.
                if (groundspring)
                {
                    if (direction.y < -0.03f)
                    {
                        direction = direction * 0.6f;
                        direction = Vector3.Reflect(direction, hit.normal);
                    }
                    else
                    {
                        ground = true;
                    }
                }
                else
                {
                    ground = true;
                }
            }
        }

        velocity = direction;
        velocity.y = 0;
        velocity = velocity * dt;

        if (!ground)
        {
            velocity.y = gravityVelocity(dt);
            // Only the returned vertical step is clamped to ±0.2, and the stored direction.y keeps
            // its value. For example, direction.y of -15.2 after gravity at dt 0.02 gives a -0.304
            // step, which is returned as -0.2.
            velocity.y = velocity.y > 0.2f ? 0.2f : velocity.y;
            if (velocity.y < 0)
                velocity.y = velocity.y < -0.2f ? -0.2f : velocity.y;
            return velocity;
        }
		return Vector3.zero;
    }

    //重力方法
    protected virtual float gravityVelocity(float dt)
    {
        // Velocity is updated first, and its new value times dt is the step. For example, y 0, dt
        // 0.02 and gravity 10 give y -0.2 and a step of -0.004.
        direction.y -= dt * gravity;
        return direction.y * dt;
    }

    /// <summary>
    /// 与碰撞物体接触后射线方向修正方法 
    /// </summary>
    /// <param name="hit">Hit.物体碰撞信息</param>
    /// <param name="direction">Direction.修正后方向</param>
    protected virtual void ColliderEnter(ref Vector3 direction, RaycastHit hit)
    {
        // The wall and ceiling branches call this. The smoke subclass overrides this to count hits.
        direction = Vector3.Reflect(direction, hit.normal);
		direction.x = direction.x*DAMPING;
		direction.z = direction.z*DAMPING;
    }
}
