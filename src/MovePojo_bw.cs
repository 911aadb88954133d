/// <summary>
/// Holds movement settings on top of BasePojo_bw: maximum and minimum wait times, maximum and
/// minimum times, a float speed and an integer type. The properties store values as given. Nothing
/// compares the pairs, so a minimum larger than its maximum is kept as set.
/// </summary>
public class MovePojo_bw : BasePojo_bw
{
    private int _maxWaitTime;
    private int _minWaitTime;
    private int _maxTime;
    private int _minTime;
    private float _speed;

    private int _type;


    public int Wait_Max_Time 
    {
        get
        {
            return _maxWaitTime;
        }
        set
        {
            _maxWaitTime = value;
        }
    }

    public int Wait_Min_Time
    {
        get
        {
            return _minWaitTime;
        }
        set
        {
            _minWaitTime = value;
        }
    }

    public int Max_Time  
    {

        get
        {
            return _maxTime;
        }
        set
        {
            _maxTime = value;
        }
    }

    public int Min_Time
    {
        get
        {
            return _minTime;
        }
        set
        {
            _minTime = value;
        }
    }

    public float Move_Speed
    {
        get
        {
            return _speed;
        }
        set
        {
            _speed = value;
        }
    }

    public int Move_Type 
    {
        get
        {
            return _type;
        }
        set
        {
            _type = value;
        }
    }
}
