// The project's shared pool of reusable objects: one pool per type, which keeps what is given back.
using System.Collections.Generic;

public class GlobalObjectPool<T> where T : class
{
    private static GlobalObjectPool<T> _instance;

    public static GlobalObjectPool<T> Instance
    {
        get
        {
            if (_instance == null)
            {
                _instance = new GlobalObjectPool<T>();
            }
            return _instance;
        }
    }

    private Stack<T> _free = new Stack<T>();

    /// <summary>
    /// Keeps the object for reuse; null and an object already given back are ignored.
    /// </summary>
    public void Recover(T obj)
    {
        if (obj == null || _free.Contains(obj))
        {
            return;
        }
        _free.Push(obj);
    }
}
