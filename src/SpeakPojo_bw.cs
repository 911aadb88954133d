/// <summary>
/// A plain data holder for one speech entry: the text, a type, and integer check time, play time
/// and Pro values. Each is a get/set property with no logic, and each keeps its C# default, 0 or
/// null, until set.
/// </summary>
public class SpeakPojo_bw : BasePojo_bw
{
    #region fields
    private int _checkTime;
    private int _pro;
    private int _playTime;
    private string _speakText;
    private int _speakType;
    #endregion
    public SpeakPojo_bw()
    {
    }

    public int Check_Time
    {
        get { return _checkTime; }
        set { _checkTime = value; }
    }

    public int Pro
    {
        get { return _pro; }
        set { _pro = value; }
    }

    public int PlayTime
    {
        get { return _playTime; }
        set { _playTime = value; }
    }

    public string SpeakText
    {
        get { return _speakText; }
        set { _speakText = value; }
    }

    public int SpeakType
    {
        get { return _speakType; }
        set { _speakType = value; }
    }
}
