/*
 * GetSyncRoleInfo always returns null, and InitializeRole ignores its table.
 */
using Fighting;

using System.Collections;

using System.Security.Cryptography;

public static class PhotonHandle
{
	//同步回血角色信息
	public static Hashtable GetSyncRoleInfo()
	{
        return null;
	}

	public static void InitializeRole(Hashtable table)
	{
	}
}
