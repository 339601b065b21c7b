/*
 * While active, moves a controller down onto the ground. Each OnUpdate casts a ray straight down
 * from one unit above the controller, against layer 8 only, and lowers it until it is within 0.39
 * of the hit point, then switches itself off.
 */
using UnityEngine;

namespace Combat.Controller.Move {
    public class CombatlayerDieFall {

        private RaycastHit _hit;
        private float gravityVel;
        private bool active = false;

        public CombatlayerDieFall()
        { 
        }

        public void OnUpdate(BasicController ctrl) {
			if(active){
			    //处理地面的碰撞
			    Vector3 posit = ctrl.self.position;
				
				Vector3 rayStart = ctrl.self.position + Vector3.up;
				if(Physics.Raycast(rayStart,Vector3.up * -1 , out _hit, 300, 1 << 8))
				{                    
					if(_hit.point.y + 0.39f < posit.y)
					{
						// Velocity drops by 10 * dt * dt per frame, for example 0.004 at dt 0.02.
						// A ray that hits nothing leaves the fall active but unmoved.
						gravityVel -= 10.0f * Time.deltaTime * Time.deltaTime;
						if(gravityVel>0f)
							gravityVel = 0f;
						posit.y += gravityVel;
						ctrl.self.position = posit;
					}
					else
					{
						active = false;
					}
				}
			}
        }

        public void SetFall(bool active) {
            gravityVel = 0f;
            this.active = active;
        }

    }
}
