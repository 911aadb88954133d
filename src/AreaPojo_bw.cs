/// <summary>
/// Holds the shape of an area on top of BasePojo_bw: an angle, a radius, a width, a height and a
/// type code. Each is a plain get/set property with no checks or conversion, so any value,
/// including zero or a negative number, is stored as given.
/// </summary>
public class AreaPojo_bw : BasePojo_bw
{
    private float _areaAngle;
    private int _areaRadius;
    private int _areaWidth;
    private int _areaHeight;
    private int _areaType;
    
    public float Area_Angle 
    {
        get
        {
            return _areaAngle;
        }
        set
        {
            _areaAngle  = value;
        }
    }

    public int Area_Radius
    {
        get
        {
            return _areaRadius;
        }
        set
        {
            _areaRadius = value; 
        }
    }

    public int Area_Width
    {
        get
        {
            return _areaWidth;
        }
        set
        {
            _areaWidth = value;
        }
    }

    public int Area_Height
    {
        get
        {
            return _areaHeight;
        }
        set
        {
            _areaHeight = value;
        }
    }

    public int Area_Type
    {
        get
        {
            return _areaType;
        }
        set
        {
            _areaType = value;
        }
    }
}
