// Replaces NGUI: UIDrawCall; nothing is drawn, the stand-in only carries the clipping kinds and a render queue.
public class UIDrawCall
{
	public enum Clipping
	{
		None = 0,
		TextureMask = 1,
		SoftClip = 3,
		ConstrainButDontClip = 4,
	}

	public int renderQueue = 3000;
}
