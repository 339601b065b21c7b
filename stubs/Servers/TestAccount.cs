// Stand-in for the game's account data on its servers and SDK: the one fixed test account every stand-in answers with.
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
	}
}
