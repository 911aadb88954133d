//钻石数控件, 显示方式同Gold
public class Coin : Gold
{
}
