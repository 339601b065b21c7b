/*
 * Base for scroll list entries; subclasses override RefreshUI and UpdateUI, which do nothing here.
 */
using UnityEngine;

public class ScrollItemBase : MonoBehaviour
{
    public virtual void RefreshUI() { }
    public virtual void UpdateUI(DataBase data) { }
}
