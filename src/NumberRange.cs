/// <summary>
/// An inclusive range of whole numbers, as Randomizer draws them.
/// </summary>
public class NumberRange {
	public int min;
	public int max;
}
