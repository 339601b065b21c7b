/*
 * Carries skin IDs for current, bio, PvP and PvE use, plus an infantry type; the parameterless
 * constructor keeps the field defaults.
 */
namespace Combat.Data
{
public class SkinData
{
	private int _curID = 5010101;
	private int _bioID = 5020101;
	private int _pvpID = 5010101;
	private int _pveID = 5010101;

	private EInfType type = EInfType.HumanNormal;
	
	public SkinData()
	{
	}

	public SkinData( int curID , int bioID , int pvpID, int pveID) {
		_curID = curID;
		_bioID = bioID;
		_pvpID = pvpID;
		_pveID = pveID;
	}
	
	public int curID
	{
		get { return _curID; }
		set { _curID = value; }
	}
	
	public int bioID
	{
		get { return _bioID; }
		set { _bioID = value; }
	}
	
	public int pvpID{
		get { return _pvpID; }
		set { _pvpID = value; }
	}
	
	public int pveID{
		get { return _pveID; }
		set { _pveID = value; }
	}

	public EInfType Type{
		get { return type; }
		set { type = value; }
	}

	/// <summary>
	/// Only curID is set to -1; the other IDs and the type keep their values.
	/// </summary>
	public void Clear() {
		_curID = -1;
	}

	public override string ToString()
	{
		// pveID and the type are not part of the printed string.
		return string.Format("[SkinData curID={0}, bioID={1}, pvpID={2}]", _curID, _bioID, _pvpID);
	}
}
}
