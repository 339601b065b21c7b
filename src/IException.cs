/// <summary>
/// Contract for reporting an exception message string together with an associated object.
/// </summary>
public interface IException
{
    void ErrorException(string exception, object obj);
}
