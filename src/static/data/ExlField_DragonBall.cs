/// <summary>
/// Resolves the DragonBall table's column positions into static read-only ints once, in the static
/// constructor. The fields cover a ball's lock, type, order, parent ball, X/Y point, level,
/// texture, colour and one buff pair.
/// </summary>
public class ExlField_DragonBall
{
    public static readonly int Id;
    public static readonly int Balllock;
    public static readonly int BallType;
    public static readonly int BallOrder;
    public static readonly int FatherBall;
    public static readonly int PointX;
    public static readonly int PointY;
    public static readonly int Pro;
    public static readonly int Level;
    public static readonly int Ball_Tex;
    public static readonly int Ball_Color;
    public static readonly int Buff_1;
    public static readonly int Buff_1_1;

    static ExlField_DragonBall()
    {
        ExlData_bw table = ExlDataMgr.DragonBall;
        // With ExlDataMgr.DragonBall null, none of the thirteen lookups run and every field stays
        // 0.
        if (null != table)
        {
            table.GetFieldByName("Id", out Id);
            table.GetFieldByName("Balllock", out Balllock);
            table.GetFieldByName("BallType", out BallType);
            table.GetFieldByName("BallOrder", out BallOrder);
            table.GetFieldByName("FatherBall", out FatherBall);
            table.GetFieldByName("PointX", out PointX);
            table.GetFieldByName("PointY", out PointY);
            table.GetFieldByName("Pro", out Pro);         
            table.GetFieldByName("Level", out Level);
            table.GetFieldByName("Ball_Tex", out Ball_Tex);
            table.GetFieldByName("Ball_Color", out Ball_Color);
            // Buff_1 and Buff_1_1 are two distinct columns, resolved separately.
            table.GetFieldByName("Buff_1", out Buff_1);
            table.GetFieldByName("Buff_1_1", out Buff_1_1);
        }
    }

}
