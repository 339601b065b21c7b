// The GameObject helpers the project calls in extension form (go.GetComponentInChildByPath<T>(path), go.GetOrAddCom<T>()); they use GTool's.
using UnityEngine;

public static class GameObjectExtension
{
    public static T GetComponentInChildByPath<T>(this GameObject gobjParent, string path) where T : Component
    {
        return GTool.GetComponentInChildByPath<T>(gobjParent, path);
    }

    public static T GetOrAddCom<T>(this GameObject gobjSelf) where T : Component
    {
        return GTool.GetOrAddCom<T>(gobjSelf);
    }
}
