/*
 * Generic callback delegate that takes one argument and returns nothing.
 */
namespace YunvaIM
{
    public delegate void Callback<T>(T arg1);
}
