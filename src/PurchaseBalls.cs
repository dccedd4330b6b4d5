/// <summary>
/// The store's ball packs: pack i holds allBallCount[i] balls for allBallPrice[i] coins.
/// </summary>
public static class PurchaseBalls
{
	public static readonly int[] allBallCount = { 10, 25, 50, 100 };
	public static readonly int[] allBallPrice = { 1000, 2000, 3500, 6000 };
}
