/// <summary>
/// A lazily created singleton with no members of its own.
/// </summary>
public class TextManager
{
	static TextManager sInstance;

	public static TextManager instance
	{
		get
		{
			if (sInstance == null)
				sInstance = new TextManager();
			return sInstance;
		}
	}
}
