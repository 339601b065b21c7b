/*
 * Map item whose effect is shown only while the main role is within a check distance taken from
 * the item's collider size. The particle start size is set to match that size.
 */
using UnityEngine;

public class FxColliderItem : MapItemBase
{
    private float _checkDis = 0;

    private Vector3 _boxColliderSize;

    protected override void Start()
    {
        base.Start();
        _fx.SetActive(false);
        if (_mapItem.colliderSize != null)
        {
            if (_mapItem.colliderSize.Length == 3)
            {
                _boxColliderSize = FightTools.ParseVec(_mapItem.colliderSize);
                // For a three-value size, the check distance is the length of the y-z part of the
                // parsed vector, and x sets the particle size.
                _checkDis = Mathf.Sqrt(_boxColliderSize.y * _boxColliderSize.y + _boxColliderSize.z * _boxColliderSize.z);
                SetFxScale(_boxColliderSize.x);
            }
            else if (_mapItem.colliderSize.Length == 1)
            {
                // A single value is scaled by 0.01: 500 gives a check distance of 5 and a particle
                // start size of 5.
                _checkDis = _mapItem.colliderSize[0] * 0.01f;
                SetFxScale(_mapItem.colliderSize[0] * 0.01f);
            }
        }
    }

    protected override void Update()
    {
        base.Update();
        // Without a size the distance stays 0, so the effect shows only when the main role stands
        // exactly on the item.
        if (PveAIManager.Instance.MainRole != null &&
            Vector3.Distance(PveAIManager.Instance.MainRole.transform.position, 
            transform.position) <= _checkDis)
        {
            _fx.SetActive(true);
        }
        else
        {
            _fx.SetActive(false);
        }
    }

    protected void SetFxScale(float size)
    {
        if (_fx != null)
        {
            ParticleSystem[] pss = _fx.GetComponentsInChildren<ParticleSystem>(true);
            foreach (ParticleSystem particle in pss)
            {
                particle.startSize = size;
            }
        }
    }
}
