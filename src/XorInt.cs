/*
 * Holds an int in memory only as the value XORed with a random 32-bit key, chosen separately for
 * each instance from a cryptographic random generator. Reads XOR the stored value with the key
 * again to recover it. Implicit conversions from and to int let it stand in for a plain int, with
 * null converting to 0. For example, 5 with key 3 is stored as 6, and 6 ^ 3 gives back 5.
 */
using System;
using System.Security.Cryptography;

public class XorInt
{
    /// <summary>
    /// Shared by all instances, while each instance draws its own key from it.
    /// </summary>
    private static readonly RandomNumberGenerator keyRandom = RandomNumberGenerator.Create();

    private int key;
    public int rawValue {get; private set;}
	
	public XorInt() : this(0){}
	public XorInt(int value){
		GenerateKey();	// 保持 key 的随机，不要用两个byte[4]做运算再生成key，因为这样会使key的位移周期变小
		// Encodes the initial value with the freshly generated key.
		rawValue = Xor(value);
	}

	// 不直接把key设为静态变量，为了安全点
	// 不直接写死key，为了可以独立改
	void GenerateKey(){	
		byte[] b = new byte[4];
		keyRandom.GetBytes(b);
		key = BitConverter.ToInt32(b, 0);
	}
	#region 各种接口方法

	public static implicit operator XorInt(int val)		{ return new XorInt(val); }		// 已人性化，不必手动调用构造函数
	public static implicit operator int(XorInt xor)		{ return (xor == null) ? 0 : xor.value; }
	/// <summary>
	/// Goes through int: decodes the value, adds one, and converts back, which builds a new
	/// instance with a new key.
	/// </summary>
	public static XorInt operator ++(XorInt val)		{ val = (int)val + 1; return val; }
	public static XorInt operator --(XorInt val)		{ val = (int)val - 1; return val; }

	// 保留ToString接口
	public override string ToString()	{ return value.ToString(); }
	public string ToString( IFormatProvider provider )	{ return value.ToString(provider); }
	public string ToString( string format )				{ return value.ToString(format); }
	public string ToString( string format, IFormatProvider provider )	{ return value.ToString(format, provider); }

	#endregion

	/// <summary>
	/// XOR is its own inverse, so the same call both encodes and decodes.
	/// </summary>
	int Xor(int x)	{ return x ^ key;	}
	public int value{
		get{ return Xor(rawValue); }
		set{ rawValue = Xor(value); }
	}
}
