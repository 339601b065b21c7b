/*
 * A bouncing variant of Parabola with a limited number of hits. Every wall or ceiling contact and
 * every springy-floor contact uses up one unit of touchCount and plays the hit sound. Wall and
 * ceiling contacts also lower the damping for the next bounce. When the count reaches zero the
 * object is marked landed and stops, and each AddForce restores the count and damping so the same
 * instance can be thrown again.
 */
using UnityEngine;
using System;
[Serializable]
public class SmokeParabola : Parabola
{
    public int touchCount = 4;
    /// <summary>
    /// -1 means the starting count has not been captured yet.
    /// </summary>
    private int startTouchCount = -1;
    public override void AddForce(Vector3 velocity, float radius, bool groundspring)
    {
        direction = velocity;
        ground = false;
        // The first AddForce records touchCount as the starting budget, and later calls restore
        // from it. Changes to touchCount made after that first call do not carry into later
        // throws.
        if (startTouchCount < 0)
            startTouchCount = touchCount;
        touchCount = startTouchCount;
        this.groundspring = groundspring;
        this.radius = radius;
        // Damping starts back at 0.5 on each throw, since ColliderEnter lowers it as hits add up.
        this.DAMPING = 0.5f;
    }
    public override Vector3 GetDeltaVelocity(Vector3 position)
    {
        position = position - Vector3.up * 0.1f; //高度减少一点，方便相交
        // Once the hit budget is spent, the object is marked landed.
        if (touchCount <= 0)
        {
            ground = true;
            return Vector3.zero;
        }
       
        float dt = Time.deltaTime*3/4;
        // Motion runs at three quarters of the frame time, except while touchCount is 3, when the
        // full frame time is used.
        if (touchCount == 3)
        {
            dt = Time.deltaTime;
        }
        else
        {
            dt = Time.deltaTime*3/4;
        }
        Vector3 velocity = Vector3.zero;
        bool istouch = false;
        velocity = direction;
        velocity.y = 0;
        Ray mov_ray = new Ray(position, velocity);
        RaycastHit hit;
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
        if (direction.y > 0 && Physics.Raycast(mov_ray, out hit, 6.0f, groundCheckLayerMask))
        {
            float dist = (position - hit.point).magnitude;
            if (dist <= radius)
            {
                ColliderEnter(ref direction, hit);
            }
        }
        mov_ray = new Ray(position + Vector3.up * 0.1f, -Vector3.up);
        if (direction.y < 0 && Physics.Raycast(mov_ray, out hit, 6.0f, groundCheckLayerMask))
        {
            float dist = (position - hit.point).magnitude;
            // A floor hit counts only on a springy floor. It reflects only while the object falls
            // faster than 0.03, and scales by the current DAMPING instead of the base class's
            // fixed 0.6.
            if (dist <= radius && groundspring)
            {
                touchCount--;
                PlayHitSound();
                if (direction.y < -0.03f)
                {
                    direction = direction * DAMPING;
                    direction = Vector3.Reflect(direction, hit.normal);
                }
            }
        }
        velocity = direction;
        velocity.y = 0;
        velocity = velocity * dt;
        if (!ground)
        {
            velocity.y = gravityVelocity(dt);
            // Vertical steps are clamped to ±0.4, twice the base limit.
            velocity.y = velocity.y > 0.4f ? 0.4f : velocity.y;
            if (velocity.y < 0)
                velocity.y = velocity.y < -0.4f ? -0.4f : velocity.y;
            return velocity;
        }
		return Vector3.zero;
    }
    //重力方法
    protected override float gravityVelocity(float dt)
    {
        direction.y -= dt * gravity;
        return direction.y * dt;
    }

    /// <summary>
    /// 与碰撞物体接触后射线方向修正方法 
    /// </summary>
    /// <param name="hit">Hit.物体碰撞信息</param>
    /// <param name="direction">Direction.修正后方向</param>
    protected override void ColliderEnter(ref Vector3 direction, RaycastHit hit)
    {
        // The reflection uses the damping in force before this hit, and the count drop then picks
        // the damping for the next one.
        base.ColliderEnter(ref direction, hit);
        touchCount--;
        PlayHitSound();
        // Starting from 4, the first hit leaves 3 and damping 0.5, the second 2 and 0.3, and the
        // third 1 and 0.1. Counts of 0 or below leave the damping unchanged, and the next
        // GetDeltaVelocity lands the object.
        switch(touchCount){
            case 3:
            DAMPING = 0.5f;
            break;
            case 2:
            DAMPING = 0.3f;
            break;
            case 1:
            DAMPING = 0.1f;
            break;
        }
    }
    
}
