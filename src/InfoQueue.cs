/*
 * Shares one lazily created queue of strings through I; Enqueue drops any string already waiting
 * in it, so each pending text is queued only once.
 */
using System.Collections.Generic;

public class InfoQueue
{	
	
    static InfoQueue _instance = null;
	public Queue<string> infos;
	
	private string lastInfo;
	
	public InfoQueue()
	{
		infos = new Queue<string>();
	}
	
	public static InfoQueue I
	{
        get
		{
            if (_instance == null)
                _instance = new InfoQueue ();
            return _instance;
        }
    }
	
	public void Enqueue(string info)
	{
		if(infos.Contains(info))
		{
			//如果已经存在，不处理
			return ;
		}
		infos.Enqueue(info);
	}
}
