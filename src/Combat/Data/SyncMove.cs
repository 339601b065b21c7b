/*
 * Smooths movement toward positions received from synchronization. SyncMovePoint or
 * OnReceiveSyncPack stores the target, along with either a vertical speed or a velocity. A
 * per-frame call to CalculateMove or UpdateSyncPos then returns the next position toward that
 * target. CalculateMove eases horizontally and moves vertically at the stored vertical speed,
 * while UpdateSyncPos moves in a straight line at the received speed.
 */
using UnityEngine;
using Combat.Controller;

namespace Combat.Data
{
    public class SyncMove
    {
        private Vector3 _curVec = Vector3.zero;
        public float _curTime;
        //带误差的目标坐标
        public Vector3 target;

        //同步速度
        public Vector3 v;

        //过度位置
        float velocityY = 0;
        float timeOffset;

        float moveTime;
        float deltaTime;
        float time;
        float velocY;

        public void Reset(Vector3 cur)
        {
            // The target becomes the current position, so UpdateSyncPos stays put until a new
            // target arrives.
            _curTime = 2;
            target = cur;
        }

        /// <summary>
        /// 获取重力速度影响平台移动客户端
        /// </summary>
        protected float CalculateJumpVerticalSpeed(float targetJumpHeight)
        {
            // Uses v = sqrt(2gh) with a gravity of 15, e.g. a height of 0.3 gives 3.
            return Mathf.Sqrt(2 * targetJumpHeight * (15));
        }

        /// <summary>
        /// 使用同步时获得的垂直速度进行计算(速度方向是怪物当前朝向)
        /// </summary>
        /// <param name="type"></param>
        /// <param name="cur"></param>
        /// <returns></returns>
        public Vector3 CalculateMove(NewAnimBlend.EWalkType type, Vector3 cur)
        {
            Vector3 curPos = new Vector3(cur.x, 0, cur.z);
            Vector3 targPos = new Vector3(target.x, 0, target.z);

            // Each frame covers deltaTime*5 of the remaining horizontal gap, about 8% at 60 fps,
            // so the motion slows as it nears the target.
            curPos = Vector3.Lerp(curPos, targPos, Time.deltaTime * 5);

            // When descending and the next step would pass the target height, y snaps to it and
            // the vertical speed is zeroed.
            if (target.y < cur.y && Mathf.Abs(cur.y - target.y) < Mathf.Abs(velocY) * Time.deltaTime)
            {
                curPos.y = target.y;
                velocY = 0f;
            }
            else
            {
                curPos.y = cur.y + velocY * Time.deltaTime;
            }

            return curPos;
        }

        public Vector3 UpdateSyncPos(Vector3 curPos)
        {
            Vector3 vecPos = curPos;

            float dis = Vector3.Distance(curPos, target);
            float speed = Vector3.Magnitude(v);

            if (dis > 0)
            {
                Vector3 dir = (target - curPos).normalized;

                // If this frame's step would reach or overshoot the target, the position snaps to
                // it, so it never moves past it.
                if (speed * Time.deltaTime >= dis)
                {
                    vecPos = target;
                }
                else
                {
                    vecPos = dir * speed * Time.deltaTime + curPos;
                }
            }

            float lookSpeed = Vector3.Distance(curPos, vecPos) / Time.deltaTime;

            return vecPos;
        }

        /// <summary>
        /// 方法1，先调用这个方法，服务器有同步数据时会调用OnReceiveSyncPack
        /// </summary>
        /// <param name="time"></param>
        /// <param name="cur"></param>
        /// <param name="target"></param>
        /// <param name="velocityY"></param>
        public void SyncMovePoint(float time, Vector3 cur, Vector3 target, float velocityY)
        {
            // The vertical speed is set to close the height gap in about 8 frames at the current
            // frame time, e.g. a 1 unit rise with 0.02 s frames gives 6.25 per second.
            velocY = (target.y - cur.y) * (1 / (Time.deltaTime * 8));

            //重点考虑pos.y,要让客户端可以平滑衔接，计算位置做变速处理
            this.target = target;
        }

        /// <summary>
        /// 方法2
        /// </summary>
        /// <param name="target"></param>
        /// <param name="v"></param>
        public void OnReceiveSyncPack(Vector3 target, Vector3 v)
        {
            this.target = target;
            this.v = v;
        }
    }
}
