/// <summary>
/// A width and a height, in pixels or units.
/// </summary>
public class Size {
	public float Width;
	public float Height;

	public Size(float width, float height) {
		Width = width;
		Height = height;
	}
}
