/// <summary>
/// Holds three integers on top of BasePojo_bw, a height, a width and a time. Each is exposed
/// through a property that stores and returns the value unchanged.
/// </summary>
public class DeathPojo_bw : BasePojo_bw
{
    private int _deadHeight;
    private int _deadWidth;
    private int _deadTime;

    public int DHeight
    {
        get
        {
            return _deadHeight;
        }
        set
        {
            _deadHeight = value;
        }
    }

	public int DWidth
    {
        get
        {
            return _deadWidth;
        }
        set
        {
            _deadWidth = value;
        }
    }

    public int DeadTime 
    {
        get
        {
            return _deadTime;
        }
        set
        {
            _deadTime = value;
        }
    }

  
}
