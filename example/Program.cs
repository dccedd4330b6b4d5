// The start: does Unity's part for the game's scripts (see README).
public static class Program
{
	public static void Main()
	{
	}
}
