/*
 * Shows a 3D UAV model inside a UI panel and lets the player spin it by dragging. UpdateModel
 * swaps models only when the id changes, and it releases the old model and its assets first.
 * CreateUAVModel loads the prefab named in the Uavui config, sets a fixed pose and idle animation
 * and applies the skin material. A delayed coroutine then moves the model onto the UI layer.
 * Update turns the model around the vertical axis each frame while a drag that started on the left
 * half of the screen goes on.
 */
using System.Collections.Generic;
using UnityEngine;

public class UIUAVModelController : MonoBehaviour
{
    private GameObject _curUAVMolde;
    private int _uavid;

    private AssetLoader.AssetUse _uavUse = new AssetLoader.AssetUse();

    public void InitModel()
    {
		int id = GameProData.Inst().equipList.GetDefaultEquipId();
        UpdateModel(id);
    }

    /// <summary>
    /// Asking again for the same id does nothing. _uavid starts at 0.
    /// </summary>
    public void UpdateModel(int id, EquipformType formType = EquipformType.Form1)
    {
			if (_uavid == id)
				return;

			_uavid = id;

			if (_curUAVMolde != null)
			{
				Destroy(_curUAVMolde);
				// The asset handle is released after the old model is destroyed, so the next load
				// starts from an empty use set.
				_uavUse.ClearAndGC();
			}

        CreateUAVModel(id, EquipformType.Form1);
    }

    private void CreateUAVModel(int id, EquipformType formType = EquipformType.Form1)
    {
        Uavui data = UavTool.GetUavUIByConId(id);

        UnityEngine.Object objEquipUav = AssetCache.Inst.LoadAsset(AssetType.GAMEOBJECT,
            data.picid);
        if (objEquipUav == null)
            return;
        _curUAVMolde = Instantiate(objEquipUav) as GameObject;
        _curUAVMolde.transform.SetParent(transform, false);

        // These are a fixed display angle and scale for the UI camera.
        _curUAVMolde.transform.localRotation = Quaternion.Euler(new Vector3(18, -140, 0));
		_curUAVMolde.transform.localScale = new Vector3(380f, 380f, 380f);
        Animator ani = _curUAVMolde.GetComponent<Animator>();
        ani.Play(AnimaName.Idle.ToString());
        StartCoroutine(SetLayer());

		_curUAVMolde.GetComponent<UavModelManager>().SkinRender.material = ShaderManager.Inst.GetShaderByMaterailParam(null, data.iconunm);
    }
	
	/// <summary>
	/// Waits 0.2 seconds and then puts every child transform on the UI layer.
	/// </summary>
	private System.Collections.IEnumerator SetLayer()
    {
		yield return new WaitForSeconds(0.2f);
		Transform[] trans = _curUAVMolde.transform.GetComponentsInChildren<Transform>();
        foreach (var item in trans)
        {
            item.gameObject.layer = LayerMask.NameToLayer("UI");
        }
        StopCoroutine(SetLayer());
    }

    private Vector3 StartPosition;

    private Vector3 previousPosition;

    private Vector3 offset;

    bool _rotating;

    private float _angle;

    private bool isRotate = false;

    private void Update()
    {
        ModelRotationLogic();
    }

    /// <summary>
    /// Only a press on the left half of the screen starts a drag. A release anywhere ends it.
    /// </summary>
    private void ModelRotationLogic()
    {
		if (_curUAVMolde == null)
		{
			return;
		}

        if (Input.GetMouseButtonDown(0))
        {
            if (Input.mousePosition.x < Screen.width / 2)
            {
                isRotate = true;

                StartPosition = Input.mousePosition;
                previousPosition = Input.mousePosition;
            }
        }

        if (Input.GetMouseButton(0) && isRotate)
        {
            float _deltaX = Input.mousePosition.x - previousPosition.x;
            offset = new Vector3(_deltaX / 5f, 0, 0);
            previousPosition = Input.mousePosition;


            // The offset is (dx/5, 0, 0), and its cross product with forward is (0, -dx/5, 0), so
            // the model turns about the world vertical axis by |dx|/5 degrees. For example, a 50
            // pixel drag to the right gives a 10 degree turn about the down axis. When dx is 0,
            // the angle is 0 and nothing turns.
            _curUAVMolde.transform.Rotate(Vector3.Cross(offset, Vector3.forward).normalized, offset.magnitude, Space.World);
        }

        if (Input.GetMouseButtonUp(0))
        {
            isRotate = false;
        }
    }

    private void ShowStrengthenEffect()
    {
    }

    private void ShowAdvancedEffect()
    {
    }
}
