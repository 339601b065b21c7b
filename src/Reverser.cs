/// <summary>
/// Compares two objects by reading one named public instance property from each through reflection,
/// so lists can be sorted by any property chosen at runtime. The type used for the lookup comes
/// either from a given Type, from a class name resolved with throwOnError set (failures are
/// rethrown as a plain Exception carrying only the message), or from a sample instance's runtime
/// type. Any direction other than ASC swaps the two values before comparing.
/// CaseInsensitiveComparer then compares them, so strings ignore case, other values use their
/// default ordering, and a null value counts as less than any other.
/// </summary>
public class Reverser<T> : System.Collections.Generic.IComparer<T>
{
    private System.Type type;
    private ReverserInfo info;
    public Reverser(System.Type type, string name, ReverserInfo.Direction direction)
    {
        this.type = type;
        info.name = name;
        if (direction != ReverserInfo.Direction.ASC)
            info.direction = direction;
    }
    public Reverser(string className, string name, ReverserInfo.Direction direction)
    {
        try
        {
            this.type = System.Type.GetType(className, true/*是否抛出异常*/);
            info.name = name;
            info.direction = direction;
        }
        catch (System.Exception a)
        {
            throw new System.Exception(a.Message);
        }
    }

    public Reverser(T t, string name, ReverserInfo.Direction direction)
    {
        this.type = t.GetType();
        info.name = name;
        info.direction = direction;
    }

    int System.Collections.Generic.IComparer<T>.Compare(T t1, T t2)
    {
        System.Object object1 = this.type.InvokeMember(this.info.name, System.Reflection.BindingFlags.GetProperty
                                        | System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.Instance, null, t1, null);
        object object2 = this.type.InvokeMember(this.info.name, System.Reflection.BindingFlags.GetProperty
                                        | System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.Instance, null, t2, null);
        if (this.info.direction != ReverserInfo.Direction.ASC)
            Swap(ref object1, ref object2);
        return new System.Collections.CaseInsensitiveComparer().Compare(
            object1, object2);
    }
    private void Swap(ref object x, ref object y)
    {
        object t = null;
        t = x;
        x = y;
        y = t;
    }
}
