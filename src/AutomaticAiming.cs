/*
 * Steers the camera toward the nearest aimable bone by reporting angle offsets. Update runs a
 * candidate search every 0.05 s. The search scans AimingObjects.nodeLst for the bone closest to
 * screen centre, skipping own-tag, unseen or blocked characters. Update then decides whether the
 * current target switches to that candidate. AimingTarget sends horizontal and vertical offsets to
 * _aimingAngleChange and sets isReach once they are small, which pauses steering until the search
 * clears it.
 */
using UnityEngine;
using Fighting;

public class AutomaticAiming
{
    Transform _nextTransformRoot;
    Transform _nextTransform;
    Transform _targetTransform;
	public bool isReach;
	public AimingAngleChange _aimingAngleChange;
    private Ray ray;
    private RaycastHit hit;
    private Camera lookat;
	public Vector4 rect;
	public delegate void AimingAngleChange(float vX, float vY);
    private float _curTime = 0f;
    private float interval = 0.05f;
    private float _sleepTime=0;
	public bool isAiming = true;


    public virtual void Update(Camera camera,FightController.RayCast cast, string tag, float range, float replyTability)
    {
        lookat = camera;
        _curTime += Time.deltaTime;
        // The search is throttled; the _targetTransform switching below still runs every frame.
        if (_curTime > interval)
        {
            _curTime = 0;
			CheckCanAiming(cast,tag,range);
        }
        if (_targetTransform != null)
        {
            // With a target held, _sleepTime counts up. A crosshair hit on layer 8 switches to the
            // latest candidate at once; otherwise the target is replaced by a non-null candidate
            // after one second.
            _sleepTime += Time.deltaTime;
            if (cast.hit.transform != null && cast.hit.transform.gameObject.layer == 8)
            {
                _targetTransform = _nextTransform;
                _sleepTime = 0;
            }
            if (_sleepTime > 1f)
            {
                _sleepTime = 0;
                if (_nextTransform != null)
                {
                    _targetTransform = _nextTransform;
                }
            }
        }
        if (_targetTransform == null)
        {
            _targetTransform = _nextTransform;
        }
        // CheckTargetIsInArea only rejects points behind or at the camera, so a target leaves view
        // only in that case.
        if (_targetTransform == null || !CheckTargetIsInArea(_targetTransform))
        {
            _targetTransform = null;
        }
        if (isAiming || GuideManager.Inst.IsGuideScene())
        {
            if (_targetTransform != null && !isReach)
            { 
                AimingTarget(replyTability);
            }
        }
    }
    private void CheckCanAiming(FightController.RayCast cast, string tag, float range)
    {
        _nextTransform = null;
        var nodeLst = AimingObjects.nodeLst;
        if (nodeLst == null || nodeLst.Count == 0) return;
        // --index in the loop visits Count-1 down to 0.
        int index = nodeLst.Count;
        // Bones more than 200 pixels from screen centre are never chosen. Example: on 1920x1080 a
        // bone projected to (1010, 540) lies 50 pixels away and qualifies.
        float min_dis = 200;
        float dis = 0;
        Transform root = null;
        Transform nextTran = null;
        Transform nextTranRoot = null;
        Transform rootHit = null;
        Transform nextHit = null;

        AimingObjects target;
        Vector3 centerPoint = new Vector3(Screen.width * 0.5f, Screen.height * 0.5f, 0);
        while (--index > -1)
        {
            target = nodeLst[index];
            rootHit = null;
            if (target == null || (target.Targets == null) || (target.Targets.Length == 0) || !target.isEnable)
                continue;
            root = target.transform.root;
            // "TeamNone" turns off the same-tag skip, so every character is a candidate.
            if (tag != "TeamNone")
            {
                if (root.CompareTag(tag))
                    continue;
            }
			Vector3 point = lookat.WorldToScreenPoint(root.position + Vector3.up);
			//修复camera背后阳光棒阻挡bug
			if (!GuideManager.Inst.IsGuideScene())
			{
				if (point.z < 0.02f)
					continue;

				if (FightPlayerDataManager.Inst.GetSpawnedLocking (target.OwnerId))
					continue;

				if (FightPlayerDataManager.Inst.GetHp (target.OwnerId) <= 0)
					continue;
				
				//视线是否有遮挡
				if (Physics.Linecast (lookat.transform.position, root.position + Vector3.up, out hit, FightLayer.GetAtkLayer (tag)))
				{
					rootHit = hit.transform;
					if (hit.collider.gameObject.layer == 8)
						continue;
				}
			}
			
			int targetCounts = target.Targets.Length;
			int j=-1;
			while(++j < targetCounts)
			{
				if (target.Targets[j] == null)
					continue;

				var vocmpPoint = target.Targets[j].transform;
				point = lookat.WorldToScreenPoint(vocmpPoint.position);
				if (point.z < 0.02f) continue;
				point.z = 0;
				point -= centerPoint;
				dis = point.magnitude;
				if (dis < min_dis)
				{
					min_dis = dis;
					nextTran = vocmpPoint;
					nextTranRoot = root;
					nextHit = rootHit;
				}
			}
        }
        // isReach clears when the best character changes. For the same character, it clears only
        // if the crosshair hits another root at a point outside the screen box projected from
        // around the old root.
        if (_nextTransformRoot == null || (nextTranRoot != _nextTransformRoot))
        {
            isReach = false;
        }
        else 
        {
            if (_targetTransform != null && cast.hit.transform != null && cast.hit.transform.root != _nextTransformRoot)
            {
                if (_nextTransformRoot != null)
                {
                    var v1 = (Vector2)lookat.WorldToScreenPoint(_nextTransformRoot.position + new Vector3(-0.4f, -0.5f, -0.4f));
                    var v2 = (Vector2)lookat.WorldToScreenPoint(_nextTransformRoot.position + new Vector3(0.4f, 2f, 0.4f));
                    // x is sorted because projection can swap left and right, while y uses v1 as
                    // bottom and v2 as top.
                    rect.x = v1.x < v2.x ? v1.x : v2.x;
                    rect.y = v1.y;
                    rect.z = v1.x > v2.x ? v1.x : v2.x;
                    rect.w = v2.y;
                }
                var point = (Vector2)lookat.WorldToScreenPoint(cast.hit.point);
                if (point.x < rect.x || point.x > rect.z || point.y < rect.y || point.y > rect.w)
                {
                    isReach = false;
                }
            }
        }
        // Stored only after the comparison above, which needs the previous root.
        _nextTransform = nextTran;
        _nextTransformRoot = nextTranRoot;
        if (_nextTransform != null)
        {
            if (_targetTransform == _nextTransform)
            {
                // The best bone is already the target, so the one-second switch timer restarts.
                _sleepTime = 0;
            }
            // nextHit is what the chosen candidate's own line-of-sight linecast struck, so auto-fire
            // is signalled only when that linecast struck the chosen bone itself.
            if (nextHit != null && nextHit == nextTran)
            {
                Broadcast.BroadcastMsg.Instance.Broadcast(AutoAimingMsg.AutoFire.ToString());
            }
        }
    }

    private bool CheckTargetIsInArea(Transform vJoint)
    {
        Vector3 centerPoint = new Vector3(Screen.width * 0.5f, Screen.height * 0.5f, 0);
        Vector3 point = lookat.WorldToScreenPoint(vJoint.position);
        // The result depends only on depth: any joint in front of the camera passes.
        if (point.z < 0.02f) return false;

        point.z = 0;
        point -= centerPoint;
        float dis = point.magnitude;
        return true;
    }
    private bool CheckIsInAngle(RaycastHit hit, Transform vTargetPosition)
    {
        Vector3 centerPoint = new Vector3(Screen.width * 0.5f, Screen.height * 0.5f, 0);
        Vector3 point = lookat.WorldToScreenPoint(vTargetPosition.position);
        point -= centerPoint;
        if (point.z < 0) return false;

        point.z = 0;

        // Fails when the ray hit lies more than 0.1 closer than the target, meaning something
        // stands in between.
        if ((hit.point - lookat.transform.position).magnitude + 0.1f < (vTargetPosition.position - lookat.transform.position).magnitude) 
            return false;
        Transform vtran = vTargetPosition.root;
        if (vtran.CompareTag("TeamA") || vtran.CompareTag("TeamB") || vtran.CompareTag("TeamNone"))
            return true;
        return false;
    }
    private void AimingTarget(float replyTability)
    {
        if (lookat != null)
        {
            Vector3 cameraPos = lookat.transform.position;
            Vector3 dir = _targetTransform.position - cameraPos;

            float tVerAngle, cVerAngle;
            Vector3 pos = lookat.WorldToScreenPoint(_targetTransform.position);
            tVerAngle = Vector3.Angle((_targetTransform.position - cameraPos), Vector3.up);
            cVerAngle = Vector3.Angle(lookat.transform.forward, Vector3.up);
            // Angles are measured from straight up, so a positive value means the target sits
            // above the view line. Example: a level view at 90 degrees and a target at 80 degrees
            // give 10.
            float deltaVerAngle = cVerAngle - tVerAngle;

            float deltaHorAngle = 0;
            tVerAngle = Vector3.Angle(Vector3.ProjectOnPlane(dir, Vector3.up), Vector3.ProjectOnPlane(lookat.transform.forward, Vector3.up));
            // The horizontal size is the angle between view and target directions flattened onto
            // the ground plane, and its sign from which half of the screen the target lies in.
            deltaHorAngle = ((pos.x >= Screen.width / 2) ? 1 : -1) * tVerAngle;
            // The tolerance shrinks with distance: 0.2 degrees at 10 units and 2 degrees at 1
            // unit.
            var sin = 2/dir.magnitude;
            if (Mathf.Abs(deltaHorAngle) < sin && Mathf.Abs(deltaVerAngle) < sin)
            {
                isReach = true;
            }
            if (_aimingAngleChange != null) _aimingAngleChange(deltaHorAngle, deltaVerAngle);
        }
    }
    private void startAiming(Transform vRetRemote)
    {
        _targetTransform = vRetRemote;
    }
}
