/*
 * Maps rate data to a star condition by its type (kill count, head shots or mission time) and
 * initializes it with that data before returning it.
 */
using UnityEngine;

public class StarRateHelper : MonoBehaviour
{
    private static StarRateHelper _instance;

    public StarRateHelper()
    {
    }

    public static StarRateHelper Instance
    {
        get
        {
            if (_instance == null)
            {
                _instance = new StarRateHelper();
            }
            return _instance;
        }
    }

    public StarRateBase CreateRate(Pveratedata data)
    {
        StarRateBase starRate = null;
        // Any other rate type returns null, so callers must handle a missing condition.
        switch ((RateType)data.type)
        {
	        case RateType.KillNum:
		        starRate = new KillNumRate();
		        break;
	        case RateType.HeadShot:
		        starRate = new HeadShotRate();
		        break;
	        case RateType.Time:
		        starRate = new TimeRate();
		        break;
        }
        if (starRate != null)
        {
            starRate.Init(data);
            return starRate;
        }
        return null;
    }
}
