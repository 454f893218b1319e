/// <summary>
/// Values handed from one scene to the next; the first values let a fresh start play level 1 with
/// fighter 1.
/// </summary>
public static class StaticClass
{
	public static int characterIndex = 1;
	public static int levelIndex = 1;
	public static int trgtnmbr;
	public static float music = 1f;
	public static float volume = 1f;
	public static float mySensitivity = 0.5f;
}
