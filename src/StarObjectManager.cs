/*
 * Blackens every star sprite from index star onward at Start; e.g. star 2 with five sprites leaves
 * two lit and darkens three.
 */
using UnityEngine;

public class StarObjectManager : BaseWin
{
	//该对象中包含星的数量
	public int star ;
	//该对象中有一个星星数组
	public GameObject[] starSprites;
	void Start ()
	{
		int count = starSprites.Length;
		for(int i = 0; i < count; i ++)
		{
			if(i >= star)
			{
				SetCollorBlack(starSprites[i]);
			}
		}
	}
	
	void Update ()
	{
	}
}
