/*
 * Draws a bullet tracer: a short LineRenderer streak sweeps from the firing position toward a
 * target, and on arrival a raycast finds the surface struck. AddForce arms the tracer and picks
 * its color. FixedUpdate moves the streak and handles the hit. For copies not owned locally,
 * HitWall spawns the impact effect. A lifetime counter returns the object to the pool after two
 * seconds.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Combat;
using Combat.Controller;
using Combat.Data;
using Fighting;
using static Combat.Data.CombatForm;

public class Bullet : BaseBullet {

	public const float LEN_BULLET_MIN = 1.5f;
    /// <summary>
    /// Scales elapsed time into 0..1 sweep progress, so a full sweep takes about 1/8 second.
    /// </summary>
    public const int BULLET_SPEED = 8;
    public GameObject impactObject;
	protected bool open;
	protected Vector3 velocity;
	protected Vector3 linestart;
	protected Vector3 lineend;
	protected Vector3 oldPos;
	protected Vector3 newPos;
	public int speed = 500;
	protected Transform self;
	/// <summary>
	/// draw bullet's line.
	/// </summary>
	private LineRenderer line;
	protected LayerMask targetLayers = 0x100;			//layer 8th
	/// <summary>
	/// Starts true so FixedUpdate only counts lifetime until AddForce clears it.
	/// </summary>
	protected bool hasHit = true;
	private float time;
	private float pre;
	private Color _color;
	private string sound;
    protected float offsetTime = 1;

	void OnEnable() {
        StopAllCoroutines();
		ResetDrawBullet();
	}

	void OnDisable(){
		ResetDrawBullet();
		open = false;	
        offsetTime = 0;
        GetComponent<AudioSource>().Stop();
	}

	//child Init
	public virtual void Init(){

	}

	/// <summary>
	/// param[0] bulletTo , param[1] sound , param[2] sureHit , param[3] (optional) form id.
	/// </summary>
	public override void AddForce(params object[] param){
		
		if(gameObject.activeSelf){
			StopAllCoroutines();
		}
        offsetTime = 0;
		self = transform;
		oldPos = self.position;
		newPos =(Vector3) param[0];
        sound = (string)param[1];
        bool sureHit=(bool)param[2];  
        bool isDraw = true;
		// Only a fourth argument picks a color; the listed ids map to two fixed colors, and
		// everything else, including a three-argument call, gets the default.
		if (param.Length == 4) {
			int id = (int)param[3];
            if (id == 10309011 || id == 10309171 || id == 10309641 || id == 10309871 || id == 10309881 || id == 10309891 || id == 10309901 || id == 10309902)
            {                
				_color = new Color (57.0f/255.0f,221.0f/255.0f ,1);
			}else if(id == 10308151 || id == 10308152){
				_color = new Color (57.0f/255.0f,221.0f/255.0f ,1);
			}
			else if(id == 10401151) {				
                 _color = new Color(130.0f / 255.0f, 50.0f / 255.0f, 255.0f / 255.0f);

            }
			else{
				_color =new Color(1,0.7058824f,0);
			}
		} else {
			_color =new Color(1,0.7058824f,0);
		}
        		
		open=true;
		hasHit=false;
		time=0;
        if (isDraw)
        {
            // _color is set before this call, so the collapsed line takes the new color.
            ResetDrawBullet();
        }

        GetComponent<AudioSource>().PlayOneShot((AudioClip)AssetCache.Inst.LoadAsset(AssetType.AUDIO, sound), SystemSetStaticData.PlayerSetSound);

	}

	void ResetDrawBullet() {
        if (line == null)
        {
            line = GetComponent<LineRenderer>();
        }
		if(line != null) {
			if(line.enabled) {
				line.enabled = false;
			}
			line.SetColors(_color, _color);
			line.SetPosition(0, oldPos);
			line.SetPosition(1, oldPos);
		}
	}

	void UpdateDrawBullet() {
		
		if(line != null) {
			if(!line.enabled) {
				line.enabled = true;
			}
			line.enabled = true;
			line.SetColors(_color, _color);
			line.SetPosition(0, linestart);
			line.SetPosition(1, lineend);
		}

	}

	protected override void Kill(){

	}



	IEnumerator waitDestroy(){

		yield return new WaitForSeconds(0.05f);
		line.enabled=false;
		
	}

	protected override void FixedUpdate(){

		// Inside FixedUpdate, Time.deltaTime is the fixed timestep; after the pool release below,
		// the rest of this step still runs.
		offsetTime += Time.deltaTime;
        if (offsetTime > 2)
        {
            Pool.Inst.Destroygo(gameObject);
        }
		if (hasHit)
			return;

		time+=Time.deltaTime*BULLET_SPEED;

		// Progress gets a jitter of -0.1 to +0.05 and is floored at 0, and Lerp clamps it at 1.
		// Example: with the target 10 units away and time 0.5, linestart is about 5 units out.
		linestart = Vector3.Lerp(oldPos, newPos, Mathf.Max(0,time+Random.Range(-0.1f,0.05f)));

		Vector3 dir = linestart - oldPos;
        float dis = dir.magnitude;
        lineend = linestart + dir.normalized * LEN_BULLET_MIN;


  		// Stops the head from overshooting: linestart at 9.5 of 10 would put lineend at 11, so the
  		// streak collapses onto linestart.
  		if((oldPos - lineend).magnitude> (oldPos - newPos).magnitude){
			lineend=linestart;
		}

		UpdateDrawBullet();
        
        // Within 0.1 of the target, a ray is cast from the start along the shot, up to 20 units;
        // on a miss hasHit stays false and the check repeats every step.
        if((newPos-linestart).magnitude<0.1f){
			RaycastHit hit;
            Vector3 dir2 = (newPos - oldPos).normalized;
            
			if(Physics.Raycast(oldPos,dir2, out hit, 20 ,targetLayers)){
				
				newPos = hit.point;
				lineend= newPos;
				hasHit=true;

				if(!isMine){
					HitWall(hit,null);
				}
				// open keeps the hide coroutine from starting more than once per shot.
				if(open){
					ResetDrawBullet();
					StartCoroutine(waitDestroy());
				}
				open=false;
			} 
		}

	}

	public void HitWall(RaycastHit hit,CombatFormUnit unit){
		
		Vector3 pos =hit.point;	 
		Quaternion rot = Quaternion.FromToRotation(Vector3.forward, hit.normal);

        SpriteRenderer impact = Pool.Inst.Instantiatego(Pool.PrefabType.BULLET, "Metal", pos,rot).GetComponent<SpriteRenderer>();			


		// 设置新的撞击位置上的弹孔效果	
		string impactsound=string.Empty;
		// A purely numeric name is parsed as a scene material id that supplies the sound; a root
		// with a BasicController gives the flesh sound, and anything else gives concrete.
		if(CombatTool.IsNumeric(hit.transform.name)){
			int uid = int.Parse(hit.transform.name);
			Scenematerial scenemate=XmlsManager.Inst.sceneMaterialData.GetDataByID(uid);
			
			impact.sprite=null;			
			impactsound=scenemate.bulletssound;		

		}else if(BasicController.Get(hit.transform.root) != null){

            impact.sprite=null;	
			impactsound="flesh_impact_bullet";				
			
		}	else{

			impact.sprite=null;			
			impactsound="concrete_impact_bullet";		
		}	
		impact.audio.PlayOneShot((AudioClip)AssetCache.Inst.LoadAsset(AssetType.AUDIO,impactsound),SystemSetStaticData.PlayerSetSound);	
		
	}

}
