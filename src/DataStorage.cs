using UnityEngine;

/// <summary>
/// The state of this run, kept across scenes: race type, chosen checkpoint, option and bike,
/// paint and sound.
/// </summary>
public class DataStorage {

	public enum EnumRaceType {
		Career,
		Quick
	}

	private static DataStorage instance = null;

	/// <summary>
	/// Race points paid once for liking the Facebook page.
	/// </summary>
	public readonly int CONST_RP_FACEBOOK_LIKE = 2;
	/// <summary>
	/// Race points paid for each video ad watched to the end.
	/// </summary>
	public readonly int CONST_RP_WATCH_VIDEO_ADD = 1;
	public readonly string URL_FACEBOOK = "https://www.facebook.com/";
	/// <summary>
	/// Steps of a skill bar: 15 bikes with 3 upgrade levels each.
	/// </summary>
	public readonly float CONST_DIVIDEND = 45f;
	public const int NUMBER_OF_CARS = 15;

	public EnumRaceType RaceType = EnumRaceType.Quick;
	public int SelectedCheckpoint;
	public int SelectedOption;
	/// <summary>
	/// The bike the scenes open on; -1 until the saved choice is read.
	/// </summary>
	public int SelectedCarIndex = -1;
	public Color SelectedColor = Color.white;
	public Color[] allCarColors = new Color[NUMBER_OF_CARS];
	public bool IsSoundActive = true;

	private DataStorage() {
		for (int i = 0; i < allCarColors.Length; i++) {
			allCarColors[i] = Color.white;
		}
	}

	public static DataStorage getInstance() {
		if (instance == null) {
			instance = new DataStorage();
		}
		return instance;
	}

	public void LoadScene(string name) {
		Application.LoadLevel(name);
	}
}
