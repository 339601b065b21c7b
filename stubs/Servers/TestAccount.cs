// Stand-in for the game's account data on its servers and SDK: the fixed test account, and the uid the SDK signs in
// (the test account's, or the start's uid argument: a new account).
namespace Servers
{
	public static class TestAccount
	{
		public const int UserId = 10001;
		public const string Uid = "10001";
		public const string Channel = "1";
		public const string Token = "local-test-token";
		public const int GameId = 520021;
		public const string Name = "Tester";
		public static string SignedIn = Uid;
	}
}
