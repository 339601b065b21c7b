/*
 * Lazily created singleton that builds map items from map data and parents them under one root
 * object. The root is created when the instance is first used.
 */
using UnityEngine;

public class MapItemManager
{
    private static MapItemManager _instance;
    public static MapItemManager Instance
    {
        get
        {
            if (_instance == null)
            {
                _instance = new MapItemManager();
            }
            return _instance;
        }
    }

    private Transform _root;

    public MapItemManager()
    {
        _root = new GameObject("MapItemRoot").transform;
    }

    public GameObject CreateMapItem(Pvemap map)
    {
        // The component chosen by item type decides the item's behaviour. Init runs right away, so
        // the collider exists before the component's Start.
        GameObject go = new GameObject();

        MapItemBase mapItem = null;
        switch ((MapItemType)map.itemType)
        {
            case MapItemType.AlphaCollider:
                mapItem = go.AddComponent<AlphaColliderItem>();
                break;
            case MapItemType.SupplyStation:
                mapItem = go.AddComponent<SupplyStation>();
                break;
            case MapItemType.FxCollider:
                mapItem = go.AddComponent<FxColliderItem>();
                break;
            case MapItemType.Event:
                mapItem = go.AddComponent<EventColliderItem>();
                break;
        }

        if (mapItem != null)
        {
            mapItem.Init(map);
            go.transform.parent = _root;
        }
        else
        {
            // For an unknown type the object is destroyed at the end of the frame and is still
            // returned, so callers get no usable item.
            GameObject.Destroy(go);
        }

        return go;
    }
}
