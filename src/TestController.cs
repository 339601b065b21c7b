/*
 * A minimal controller that registers itself on Awake and unregisters on destroy. It reports pause
 * as always false and uav as always null, and both setters ignore their values.
 */
using Combat.Controller;
using Combat.Controller.Move;
using Combat.SkinMgr;
using Fighting;
using AppStart;
using Combat.SkinMgr.Model;
using Combat.Enum;
using ExitGames.Client.Photon;

public class TestController : BasicController
{
	int ownerID;
	/// <summary>
	/// Shared by every instance. Each Awake increments it first, so the first ID assigned is 11.
	/// </summary>
	private static int count = 10;

	public override int ID
	{
		get
		{
			return ownerID;
		}


		set
		{
			ownerID = value;
		}
	}

	public override bool pause
	{
		get
		{
			return false;
		}

		set
		{
		}
	}

	public override Combat.UAV.IUAVController uav
	{
		get
		{
			return null;
		}

		set
		{
		}
	}

	void Awake()
	{
		count++;
		ownerID = count;
		// self is assigned before Add so the registry sees the transform.
		self = transform;
		Add(this);
	}

	protected override void OnDestroy()
	{
		Remove(this);
	}
}
