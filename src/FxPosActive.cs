/*
 * Shows or hides the Root object each frame depending on its world position. Each PosActive rule
 * compares Root's x or y against a threshold and sets Root active or inactive. Start hands Root to
 * each rule, and Update re-evaluates the rules in list order, so the last rule to set Root wins in
 * a frame.
 */
using UnityEngine;
using System.Collections.Generic;

public class FxPosActive : MonoBehaviour 
{
    public List<PosActive> PosActives;
    public Transform Root;

    void Start()
    {
        foreach (PosActive posActive in PosActives)
        {
            posActive.Init(Root);
        }
    }

    void Update()
    {
        foreach (PosActive posActive in PosActives)
        {
            posActive.Update();
        }
    }
}

[System.Serializable]
public class PosActive
{
    public AxisUI Axis;
    public SymbolUI Symbol;
    public float Value;
    public ActiveUI Active;

    private Transform _trans;

    public void Init(Transform trans)
    {
        this._trans = trans;
    }

    /// <summary>
    /// More means the position is at or above Value, and Less means at or below. For example, Axis
    /// Y, More, Value 2 and Active Hide deactivate Root when its y is 3. Any other Symbol leaves
    /// Root untouched.
    /// </summary>
    public void Update()
    {
        if (Symbol == SymbolUI.More)
        {
            if (GetCurValue() >= Value)
            {
                SetUIActive(true);
            }
            else
                SetUIActive(false);
        }
        else if (Symbol == SymbolUI.Less)
        {
            if (GetCurValue() <= Value)
            {
                SetUIActive(true);
            }
            else
                SetUIActive(false);
        }
    }

    /// <summary>
    /// Any Axis other than X reads the y coordinate.
    /// </summary>
    public float GetCurValue()
    {
        if (Axis == AxisUI.X)
        {
            return this._trans.transform.position.x;
        }
        else
        {
            return this._trans.transform.position.y;
        }
    }

    public void SetUIActive(bool success)
    {
        if (Active == ActiveUI.Show)
        {
            if (success)
            {
                this._trans.gameObject.SetActive(true);
            }
            else
                this._trans.gameObject.SetActive(false);
        }
        else if (Active == ActiveUI.Hide)
        {
            if (success)
            {
                this._trans.gameObject.SetActive(false);
            }
            else
                this._trans.gameObject.SetActive(true);
        }
    }
}
