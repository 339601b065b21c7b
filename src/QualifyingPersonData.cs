using UnityEngine;
using System.Collections.Generic;
using CS.Net;

public class QualifyingPersonData 
{

    public int UserId;
    public int leftTime;
    public List<int> OrdList = new List<int>();
    public List<int> scoreList = new List<int>();

    /// <summary>
    /// Wire order is the user id, six ord values, the time left, then six scores, and the reads
    /// must keep that order. The lists are only appended to, so parsing twice into one object
    /// leaves 12 entries in each.
    /// </summary>
    public void Parse(NetBitStream bs)
    {
        UserId = bs.ReadInt();

        for( int i = 0 ; i < 6 ; ++i )
        {
            int ord = bs.ReadInt();
            OrdList.Add(ord);
        }
        leftTime = bs.ReadInt();

        for( int i = 0 ; i < 6 ; ++i )
        {
            int score = bs.ReadInt(); 

            scoreList.Add(score);
        }
    }
}
