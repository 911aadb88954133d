/// <summary>
/// 单例基类: 第一次取 Instance 时创建
/// </summary>
public class Singleton<T> where T : class
{
    private static T _instance;

    public static T Instance
    {
        get
        {
            if (_instance == null)
            {
                // Passing true lets T keep a non-public constructor; the instance is created on
                // first access.
                _instance = (T)System.Activator.CreateInstance(typeof(T), true);
            }
            return _instance;
        }
    }

    public static T instance
    {
        get { return Instance; }
    }
}
