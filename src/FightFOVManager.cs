/*
 * Keeps a field-of-view state and two zoom values, and each Update writes matching field-of-view
 * values onto a scene camera and a weapon camera. Update writes to the cameras passed to Init, so
 * Init must run before the first Update. SetFOVState stores the new state and, on a real change
 * outside guide scenes, tells the current combat controller first. GetSceneCamFov and
 * GetWponCamFov return the non-VR values Update would apply for a given state, without touching
 * any camera.
 */
using UnityEngine;
using Combat;
using Combat.Game;

public class FightFOVManager
{
	private Camera _sceneCamera;
	private Camera _wponCamera;
	private Camera[] _cameras;

	private EFOVState state;

	/// <summary>
	/// Zoom for Snipe and for the Aug scene camera (default 45); _fovDeep is the stronger
	/// SnipeDouble zoom (default 9).
	/// </summary>
	private int _fov;
	private int _fovDeep;

	public FightFOVManager()
	{
	}

	public FightFOVManager( Camera camera, int fov = 45, int fovDeep = 9)
	{
		state = EFOVState.Normal;
		_fov = fov;
		_fovDeep = fovDeep;

	}

	public FightFOVManager( Camera[] cameras, int fov = 45, int fovDeep = 9)
	{
		state = EFOVState.Normal;
		_fov = fov;
		_fovDeep = fovDeep;
		
	}

	public void SetFOVState(EFOVState state)
	{
		// The controller is told only when the state actually changes, but the assignment below
		// runs every time, so repeating a state is a no-op.
		if (state != this.state)
		{
			// With no GuideManager instance the notice is sent; with one, it is sent only when the
			// scene is neither a guide nor an advanced guide scene.
			if (GuideManager.Inst == null || (!GuideManager.Inst.IsGuideScene() && !GuideManager.Inst.IsAdvancedGuideScene()))
			{
				CombatModeBasic combat = CombatManager.Inst.mode as CombatModeBasic;
				if (combat != null && combat.ctrl != null)
				{
					combat.ctrl.current.OnSnipeOpenClose(state, _fov, _fovDeep);
				}
			}
		}
		this.state = state;
	}

	public void SetCameraFov(int fov, int fovDeep)
	{
		_fov = fov;
		_fovDeep = fovDeep;
	}

	public void Init(Camera scene, Camera wpon)
	{
		_sceneCamera = scene;
		_wponCamera = wpon;
	}

	public void Update()
	{
		// Any VR mode other than Normal changes only the Normal state, which uses VRManager._FOV
		// on both cameras; the zoom states match the non-VR branch.
		if( VRManager._Mode != EVRMode.Normal )
		{
			if (state == EFOVState.Normal)
			{
				_sceneCamera.fieldOfView = VRManager._FOV;
				_wponCamera.fieldOfView = VRManager._FOV;
			}
			else if (state == EFOVState.Snipe)
			{
				_sceneCamera.fieldOfView = _fov;
				_wponCamera.fieldOfView = _fov;
			}
			else if (state == EFOVState.SnipeDouble)
			{
				_sceneCamera.fieldOfView = _fovDeep;
				_wponCamera.fieldOfView = _fovDeep;
			}
			else if (state == EFOVState.Aug)
			{
				_sceneCamera.fieldOfView = _fov;
				// Aug zooms the scene with _fov while the weapon camera keeps a fixed constant, so
				// the weapon model is not magnified.
				_wponCamera.fieldOfView = GameConstData.DEF_VIEW_Aug_Wpon;
			}
		}
		else
		{
			if (state == EFOVState.Normal)
			{
				_sceneCamera.fieldOfView = GameConstData.DEF_VIEW_Scene;
				_wponCamera.fieldOfView = GameConstData.DEF_VIEW;
			}
			else if (state == EFOVState.Snipe)
			{
				_sceneCamera.fieldOfView = _fov;
				_wponCamera.fieldOfView = _fov;
			}
			else if (state == EFOVState.SnipeDouble)
			{
				_sceneCamera.fieldOfView = _fovDeep;
				_wponCamera.fieldOfView = _fovDeep;
			}
			else if (state == EFOVState.Aug)
			{
				_sceneCamera.fieldOfView = _fov;
				_wponCamera.fieldOfView = GameConstData.DEF_VIEW_Aug_Wpon;
			}
		}
	}

	public int GetSceneCamFov(EFOVState state)
	{
		// A state not matched by any case returns 0.
		int fov = 0;
		switch (state)
		{
			case EFOVState.Normal:
				{
					fov = GameConstData.DEF_VIEW_Scene;
					break;
				}
			case EFOVState.Snipe:
				{
					fov = _fov;
					break;
				}
			case EFOVState.SnipeDouble:
				{
					fov = _fovDeep;
					break;
				}
			case EFOVState.Aug:
				{
					fov = _fov;
					break;
				}
			default:
				break;
		}
		return fov;
	}

	public int GetWponCamFov(EFOVState state)
	{
		// Mirrors GetSceneCamFov for the weapon camera and also returns 0 for unmatched states.
		int fov = 0;
		switch (state)
		{
			case EFOVState.Normal:
				{
					fov = GameConstData.DEF_VIEW;
					break;
				}
			case EFOVState.Snipe:
				{
					fov = _fov;
					break;
				}
			case EFOVState.SnipeDouble:
				{
					fov = _fovDeep;
					break;
				}
			case EFOVState.Aug:
				{
					fov = GameConstData.DEF_VIEW_Aug_Wpon;
					break;
				}
			default:
				break;
		}
		return fov;
	}
}
