/// <summary>
/// Two state codes, 1 and 3. The value 2 is not assigned.
/// </summary>
public class GCPvplayerState_bw
{
    public const int GC_Waiting = 1;
    public const int GC_Fill    = 3;
}
