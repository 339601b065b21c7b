using UnityEngine;

/// <summary>
/// UITexture 帧动画
/// </summary>
[ExecuteInEditMode]
public class AniSprite : MonoBehaviour
{ 
	private float myTime; 
 
	private UITexture texture;
	
	private bool isPlay =true;
	
	public int columnSize = 4;
	public int rowSize = 4;
	
	public float colFrameStart ;
	public float rowFrameStart;
	
	public int totalFrames = 16;
	public int framesPerSecond = 12;
	
	//播放时间
	public float totalTime = 1;
	
	
	// Use this for initialization
	void Start () {
		texture = GetComponent<UITexture>();
	}
	
	// Update is called once per frame
	void Update () {
		Sprite(columnSize, rowSize, colFrameStart, rowFrameStart,totalFrames ,framesPerSecond ,totalTime );
	}

/// <summary>
/// number 
/// </summary> 
/// <param name="columnSize">序列帧集的列帧数量.</param>
/// <param name="rowSize">序列帧集的行帧数量.</param>
/// <param name="colFrameStart">开始列帧号.</param>
/// <param name="rowFrameStart">开始行帧号.</param>
/// <param name="totalFrames">帧的总数量.</param>
/// <param name="framesPerSecond">帧的播放速度(帧/秒).</param>
/// <param name="totalTime">动画执行总时间 （动画次数等于 动画时间 乘以 帧的播放速度）.</param>
/// <returns>是否播放完毕</returns>  
	public bool Sprite(int columnSize, int rowSize, float colFrameStart,float rowFrameStart, int totalFrames, int framesPerSecond, float totalTime)
	{
		myTime += Time.deltaTime;
			
		// A totalTime of 0 loops forever. Otherwise it returns false once and resets the timer,
		// and the next call counts again.
		if(totalTime != 0 &&  myTime> totalTime){
			isPlay = false;
			myTime = 0;
			return isPlay;
		}
		
	    
		
		// The frame index follows the global clock Time.time, not myTime, so restarting the timer
		// does not restart at frame 0. For example, at 2.5 s and 12 fps, 30 % 16 gives frame 14,
		// which is column 2, row 3. totalFrames must not be zero.
		int framNumber = (int)(Time.time * framesPerSecond) % totalFrames;
		

		
		Vector2 frameSize = new Vector2(1.0f / columnSize, 1.0f / rowSize);
		
		int colFrame = framNumber % columnSize;
		int rowFrame = framNumber / columnSize;
		
		// UV origin is bottom-left, so rows count down from the top. With a 4x4 grid, row 3 gives
		// y = 1 - 0.25 - 0.75 = 0.
		Vector2 frameOffset = new Vector2((colFrame + colFrameStart) * frameSize.x,1-frameSize.y-(rowFrame + rowFrameStart) * frameSize.y);
		
		texture.uvRect = new Rect(frameOffset.x,  frameOffset.y, frameSize.x, frameSize.y);
		
		
		return true;
	} 
	
	
}
