/*
 * Raises the render queue of every renderer under this object, inactive ones included, to a fixed
 * 3017 on each frame. This happens only once a UIWidget with a drawCall is found on this object or
 * its ancestors. The renderer list is cached in Start, so renderers added later are not covered.
 * SetScale only records a value and sets a flag.
 */
using UnityEngine;

public class ParticleScalerBySetValue : MonoBehaviour
{
	private float prevScale;
	public bool isReset;
	public bool isBack = false;
	public float particleScale = 1.0f;
	public bool alsoScaleGameobject = true;
	public int renderQuene = 3000;
	private Renderer[] _renderList ;
	
	void Start ()
	{
		_renderList = transform.GetComponentsInChildren<Renderer>(true);
		prevScale = particleScale;
	}
	
	void Update ()
	{

		for (int i = 0; i < _renderList.Length; i++) 
		{
			if ( _renderList[i] != null )
			{
				Change(_renderList[i]);
			}
		}
	}
	
	void Change(Renderer renderer)
	{
		if (renderer != null && renderer.material != null)
		{
			// The lookup starts from this object, not from the renderer, so each renderer repeats
			// the same ancestor search on every frame.
			UIWidget widget = FindInParentChild(this.gameObject);
			
			if (widget != null && widget.drawCall != null)
			{
				// Reading renderer.material gives the renderer its own material instance, so this
				// fixed queue leaves other users of the shared material alone. The widget's own
				// queue is not used in this value.
				renderer.material.renderQueue = 3017;
			}
		}
		
	}
	
	public UIWidget FindInParentChild(GameObject go)
	{
		if (go == null) return null;
		var tw = go.GetComponent<UIWidget>();
		if (tw != null) return tw;
		for (var parent = go.transform.parent; parent != null && tw == null; parent = parent.parent)
		{
			// An ancestor's own UISprite with a drawCall wins. Otherwise the first active UIWidget
			// with a drawCall anywhere under that ancestor is taken.
			var sprite = parent.gameObject.GetComponent<UISprite>();
			if(null != sprite && null != sprite.drawCall)
			{
				tw = sprite;
				break;
			}
			var widgets = parent.gameObject.GetComponentsInChildren<UIWidget>();
			foreach (var w in widgets)
			{
				if (w.drawCall != null)
				{
					tw = w;
					break;
				}
			}
		}
		return tw;
	}
	
	public void SetScale(float Scale)
	{
		particleScale = Scale; 
		isReset = true;

	}
	
	void ScaleShurikenSystems(float scaleFactor)
	{
	}
	
	void ScaleLegacySystems(float scaleFactor)
	{
	}
	
	void ScaleTrailRenderers(float scaleFactor)
	{
		TrailRenderer[] trailRenderers = GetComponentsInChildren<TrailRenderer>();
		foreach(TrailRenderer trail in trailRenderers)
		{
			trail.startWidth *= scaleFactor;
			trail.endWidth *= scaleFactor;
		}
	}
}
