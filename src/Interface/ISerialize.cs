/*
 * Exposes a readable and writable integer serialization identifier.
 */
namespace Interface
{
    public interface ISerialize
    {
        int SerializeID {get;set;}
    }
}
