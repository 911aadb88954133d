/// <summary>
/// 花园管理器
/// </summary>
public class GardenManager
{

    //花种子数
    public int FlowerSeeds;

    public int GongXunSeeds;

    public int MoHunSeeds;

    public int Flower;

    public int Grass;

    public int FirstFlowerGrowTime;
    /// <summary>
    /// 记录各类种子数量
    /// </summary>
    /// <param name="req"></param>
    public void FlowerSeedNumber(socket_struct.StructGarden req)
    {
        // Copies the three seed counts from the garden struct: grass_seeds goes to GongXunSeeds
        // and spirit_seeds to MoHunSeeds.
        FlowerSeeds = req.flower_seeds;
        GongXunSeeds = req.grass_seeds;
        MoHunSeeds = req.spirit_seeds;

    }

    public void FlowerLv(int floLv)
    {
        this.Flower = floLv;
    }

    public void GrassLV(int garLv)
    {
        this.Grass = garLv;

    }
}
