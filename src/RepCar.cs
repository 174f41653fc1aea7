/// <summary>
/// The data of one bike: its price, base top speed and the prices of its upgrades. The ten
/// upgrade slots are top speed 0-2, acceleration 3-5, grip 6-8 and nitro 9.
/// </summary>
public class RepCar {
	public int price;
	public int priceRP;
	public int base_top_speed;
	public int[] upgradePrices = new int[10];
	public int[] upgradePricesRP = new int[10];
}
