/*
 * Per-chapter list state copied from config; isOpen stays false until something opens it.
 */
using UnityEngine;

public class DataBigChapterItem {
    public int id;
    public string name =  string.Empty; 
    public string msg = string.Empty;
    public string smallChapterIdsStr = string.Empty;
    public bool isOpen = false;
}
