using UnityEngine;
using System.Collections;
using System.Collections.Generic;

/// <summary>
/// Lazily created singleton holding the item whose name and description are shown while held;
/// OnDestroy drops it so the next access builds a fresh one.
/// </summary>
public class SuspensionInfoQueue
{
	private static SuspensionInfoQueue _instance;
	public Queue<Uibase> infos;
	private string lastInfo;
    private bool _isPress;
	
	private Uibase _uibase;
	public float lastIsDownTime;

	public SuspensionInfoQueue()
	{
		infos = new Queue<Uibase>();
	}

    public static SuspensionInfoQueue I{
        get{
            if(_instance == null) {
                _instance = new SuspensionInfoQueue();
            }

            return _instance;
        }
    }

    public bool isPress {
        get {
            return _isPress;
        }
        set {
            _isPress = value;
        }
    }

    public Uibase uibase {
        get {
            return _uibase;
        }
    }

    /// <summary>
    /// The item and press state are always overwritten, even when the item is already queued; only
    /// the queue entry itself is kept unique.
    /// </summary>
    public void Enqueue(Uibase uibase, bool isPress)
    {
		_uibase = uibase;
        _isPress = isPress;
        if (_isPress)
        {
            // Pressing restarts the hold timer, so the popup appears only after the hold delay
            // measured from this call.
            lastIsDownTime = Time.time;
        }

        if (infos.Contains(uibase))
            return;

        infos.Enqueue(uibase);
    }

    public void OnDestroy()
    {
        _instance = null;
    }
}
