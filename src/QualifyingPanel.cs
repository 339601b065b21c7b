using UnityEngine;

/// <summary>
/// Holds only a QualifyingType value set in the editor.
/// </summary>
public class QualifyingPanel : MonoBehaviour {

    public QualifyingType type;
    
}
