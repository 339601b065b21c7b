/// <summary>
/// Base star-rating condition. Init stores the rate data and its type, and subclasses override
/// CheckCondition, which otherwise reports not met.
/// </summary>
public class StarRateBase
{
    private Pveratedata _data;
    protected RateType _type;

    public StarRateBase()
    {
    }

    public Pveratedata Data
    {
        get { return _data; }
    }
    public void Init(Pveratedata data)
    {
        _data = data;
        _type = (RateType)_data.type;
    }

    public virtual bool CheckCondition()
    {
        return false;
    }
}
