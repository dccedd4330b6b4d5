/// <summary>
/// The stock of each ball kind, saved under the ball's name. The index order is the one of
/// BallsTutoUI.SelectedBall and SetBall.SelectBall.
/// </summary>
public static class BallRepository
{
	static readonly string[] ballNames =
	{
		"BeeBall",
		"DimBall",
		"GolaBall",
		"TrjBall",
		"SnowBall",
		"PathorBall",
		"PowerBall",
		"SpinBall",
		"ThreeBall",
		"TransparentBall",
		"TwoBall",
		"WoodBall"
	};

	static int lastInventoryBall;

	/// <summary>
	/// An index below 0 is no inventory ball: it counts 0 and is never set.
	/// </summary>
	public static int GetBallCount(int index)
	{
		if (index < 0)
		{
			return 0;
		}
		return EncryptedPlayerPrefs.GetInt(ballNames[index]);
	}

	public static void SetBallCount(int index, int count)
	{
		if (index < 0)
		{
			return;
		}
		EncryptedPlayerPrefs.SetInt(ballNames[index], count);
	}

	public static void SetLastInventoryBall(int index)
	{
		lastInventoryBall = index;
	}

	public static int GetLastInventoryBall()
	{
		return lastInventoryBall;
	}
}
