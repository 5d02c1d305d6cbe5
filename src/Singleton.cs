/// <summary>
/// Instance makes one T on first use and hands that same one back ever after, across scene loads.
/// </summary>
public class Singleton<T> where T : new()
{
	static T instance;

	public static T Instance
	{
		get
		{
			if (instance == null)
				instance = new T();
			return instance;
		}
	}
}
