// Stand-in (plain) for Stan's Assets' singleton base: one instance per type, made on first use.
public abstract class SA_Singleton<T> where T : class, new()
{
	private static T g_instance;

	public static T instance
	{
		get
		{
			if (g_instance == null) g_instance = new T();
			return g_instance;
		}
	}

	public static T Instance { get { return instance; } }
}
