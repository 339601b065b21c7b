// Stand-in for the game's picture server of the events: an event's picture (the events' pop-up downloads it) is a blank
// placeholder.
namespace Servers
{
	public sealed partial class HttpServer
	{
		[Route("/eventpic.png")]
		string EventPicture(string body)
		{
			return string.Empty;
		}
	}
}
