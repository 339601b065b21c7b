/*
 * Base for map items. Init stores the item's data and adds a box or sphere collider sized from it.
 * Start, which runs later, names the object, places it using the data's position and rotation, and
 * spawns its effect as a child.
 */
using UnityEngine;

public class MapItemBase : MonoBehaviour
{
    protected Pvemap _mapItem;
    protected GameObject _fx;

    protected virtual void Start()
    {
        // The name is the collider type's enum name followed by MapItem, for example
        // SphereMapItem.
        gameObject.name = (ColliderType)_mapItem.colliderType + "MapItem";
        transform.position = FightTools.ParseVec(_mapItem.itemPos);
        transform.rotation = Quaternion.Euler(FightTools.ParseVec(_mapItem.itemRot));
        FxInit();
    }

    protected virtual void Update()
    {

    }

    protected void FxInit()
    {
        Resourcedata res = XmlsManager.Inst.resourcedata.getDataById(_mapItem.itemEffect);
        // An item whose effect id has no resource gets no effect, and _fx stays null.
        if (res != null)
        {
            _fx = Pool.Inst.Instantiatego(Pool.PrefabType.EFFECT, res.resName,
                Vector3.zero, Quaternion.identity);
            _fx.transform.parent = transform;
            _fx.transform.localPosition = Vector3.zero;
        }
    }

    public void Init(Pvemap mapItem)
    {
        _mapItem = mapItem;
        switch ((ColliderType)_mapItem.colliderType)
        {
            case ColliderType.Collider:
                BoxCollider box = gameObject.AddComponent<BoxCollider>();
                int[] boxSize = _mapItem.colliderSize;
                if (boxSize != null)
                {
                    // Without a size, the box keeps Unity's default size.
                    box.size = FightTools.ParseVec(boxSize);
                }
                break;
            case ColliderType.Sphere:
                SphereCollider sphere = gameObject.AddComponent<SphereCollider>();
                sphere.radius = FightTools.ParseNum(_mapItem.colliderSize[0], 100);
                break;
        }
    }
}
