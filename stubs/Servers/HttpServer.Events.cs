// Stand-in for the game's picture server of the events: an event's picture (the events' pop-up downloads it and takes
// the download's texture, TextureLoader) is a blank placeholder in the form it is served, a PNG image: one clear pixel.
using System;

namespace Servers
{
	public sealed partial class HttpServer
	{
		static readonly byte[] BlankPicture = Convert.FromBase64String("iVBORw0KGgoAAAANSUhEUgAAAAEAAAABCAYAAAAfFcSJAAAAC0lEQVR42mNgAAIAAAUAAen63NgAAAAASUVORK5CYII=");

		// The picture asked as .../eventpic.png; null when the path asks for none.
		byte[] EventPicture(string method, string target)
		{
			if (method != "GET" || !target.Split('?')[0].EndsWith("/eventpic.png", StringComparison.Ordinal))
				return null;
			Say(method + " " + target + " -> a blank picture (" + BlankPicture.Length + " bytes)");
			return BlankPicture;
		}
	}
}
