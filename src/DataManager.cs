using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The saved progress: wallet, bikes and their upgrades, career, rider and rewards. Awake reads it
/// from the save file (or writes a new one) and every change is written back at once.
/// </summary>
public class DataManager : MonoBehaviour {

	public struct Currencies {
		public int dollars;
		public int racePoints;

		public Currencies(int dollars, int racePoints) {
			this.dollars = dollars;
			this.racePoints = racePoints;
		}
	}

	public struct Skills {
		public int TopSpeedLevel;
		public int AccelerationLevel;
		public int GripLevel;
		public bool HasNitro;
	}

	/// <summary>
	/// A race reward: what checkpoint 0 pays, and the dollars each further checkpoint adds.
	/// </summary>
	public struct Reward {
		public Currencies currency;
		public int step;

		public Reward(int dollars, int racePoints, int step) {
			this.currency = new Currencies(dollars, racePoints);
			this.step = step;
		}
	}

	/// <summary>
	/// The bike chosen in the garage, kept across launches.
	/// </summary>
	public class SelectedCar {
		public int Index {
			get { return Instance.save.getValueAsInt(KEY_MY_CAR); }
			set { Instance.Write(KEY_MY_CAR, value); }
		}
	}

	public delegate void changedWallet(Currencies wallet);
	public event changedWallet EventChangedWallet;

	public static DataManager Instance;

	public const int NUMBER_OF_CHECKPOINTS = 21;
	public const int RACES_PER_DAY = 10;
	public const string SAVE_NAME = "progress";
	const string KEY_DOLLARS = "dollars", KEY_RP = "race_points", KEY_MY_CAR = "my_car", KEY_BIKER = "biker";
	const string KEY_FACEBOOK = "facebook", KEY_GGS = "ggs_login", KEY_LAST_DAY = "last_day", KEY_DAYS = "days_in_row";
	const string KEY_RACES_DAY = "races_day", KEY_RACES_LEFT = "races_left";

	public readonly Reward EasyReward = new Reward(100, 0, 20);
	public readonly Reward MediumReward = new Reward(200, 0, 40);
	public readonly Reward HardReward = new Reward(300, 1, 60);
	public readonly Currencies LoggingReward = new Currencies(100, 0);
	public readonly SelectedCar MyCar = new SelectedCar();

	SaveFile save;
	List<RepCar> carData;

	void Awake() {
		Instance = this;
		carData = new HandlingXML().carReps;
		save = new SaveFile(SAVE_NAME, true);
		if (save.ExistSave) {
			save = new SaveFile(SAVE_NAME, false);
		}
		// A new save starts with bike 0 owned, 1000 $ and no rider chosen; a save from an older
		// version gets the flags it lacks.
		AddFlag(KEY_DOLLARS, 1000);
		AddFlag(KEY_RP, 0);
		AddFlag(KEY_MY_CAR, 0);
		AddFlag(KEY_BIKER, -1);
		AddFlag(KEY_FACEBOOK, false);
		AddFlag(KEY_GGS, false);
		AddFlag(KEY_LAST_DAY, string.Empty);
		AddFlag(KEY_DAYS, 0);
		AddFlag(KEY_RACES_DAY, string.Empty);
		AddFlag(KEY_RACES_LEFT, RACES_PER_DAY);
		for (int i = 0; i < carData.Count; i++) {
			AddFlag("car_" + i, i == 0);
			AddFlag("car_" + i + "_top_speed", 0);
			AddFlag("car_" + i + "_acceleration", 0);
			AddFlag("car_" + i + "_grip", 0);
			AddFlag("car_" + i + "_nitro", false);
		}
		for (int i = 0; i < NUMBER_OF_CHECKPOINTS; i++) {
			AddFlag("checkpoint_" + i, 0);
		}
		save.write();
	}

	#region WALLET
	public Currencies MyWallet {
		get { return new Currencies(save.getValueAsInt(KEY_DOLLARS), save.getValueAsInt(KEY_RP)); }
		set {
			save.setFlag(KEY_DOLLARS, value.dollars);
			save.setFlag(KEY_RP, value.racePoints);
			save.write();
			if (EventChangedWallet != null) {
				EventChangedWallet(value);
			}
		}
	}

	public int MyDollars {
		get { return MyWallet.dollars; }
		set { MyWallet = new Currencies(value, MyWallet.racePoints); }
	}

	public int MyRP {
		get { return MyWallet.racePoints; }
		set { MyWallet = new Currencies(MyWallet.dollars, value); }
	}
	#endregion

	#region CARS
	public bool CheckAvailableCarByIndex(int index) {
		return save.getValueAsBoolean("car_" + index);
	}

	public void SetAvailableCarsByIndex(int index, bool value) {
		Write("car_" + index, value);
	}

	public bool CarListIsEmpty() {
		for (int i = 0; i < carData.Count; i++) {
			if (CheckAvailableCarByIndex(i)) return false;
		}
		return true;
	}

	public Skills ReadUpgradesCarByIndex(int index) {
		Skills skills = new Skills();
		skills.TopSpeedLevel = save.getValueAsInt("car_" + index + "_top_speed");
		skills.AccelerationLevel = save.getValueAsInt("car_" + index + "_acceleration");
		skills.GripLevel = save.getValueAsInt("car_" + index + "_grip");
		skills.HasNitro = save.getValueAsBoolean("car_" + index + "_nitro");
		return skills;
	}

	public void WriteUpgradesCarByIndex(int index, Skills skills) {
		save.setFlag("car_" + index + "_top_speed", skills.TopSpeedLevel);
		save.setFlag("car_" + index + "_acceleration", skills.AccelerationLevel);
		save.setFlag("car_" + index + "_grip", skills.GripLevel);
		Write("car_" + index + "_nitro", skills.HasNitro);
	}

	/// <summary>
	/// The bike's price, from the bike data.
	/// </summary>
	public Currencies ReadPricesCarByIndex(int index) {
		return new Currencies(carData[index].price, carData[index].priceRP);
	}
	#endregion

	#region CAREER
	/// <summary>
	/// Races won at a checkpoint, 0 to 3.
	/// </summary>
	public int GetCheckPointValue(int checkpoint) {
		return save.getValueAsInt("checkpoint_" + checkpoint);
	}

	/// <summary>
	/// Records races won at a checkpoint, keeping the larger of the stored and the new value.
	/// </summary>
	public void SetAvailableCheckpoints(int checkpoint, int value) {
		if (value > GetCheckPointValue(checkpoint)) {
			Write("checkpoint_" + checkpoint, value);
		}
	}

	/// <summary>
	/// The last checkpoint won all three times, counting from the first; -1 while none is.
	/// </summary>
	public int LastReachedCheckpoint {
		get {
			int i = -1;
			while (i < NUMBER_OF_CHECKPOINTS - 1 && GetCheckPointValue(i + 1) == 3) i++;
			return i;
		}
	}

	/// <summary>
	/// Races that may still be run today; RACES_PER_DAY each new day.
	/// </summary>
	public int racesLeft() {
		string today = Today(0);
		if (save.getValueAsText(KEY_RACES_DAY) != today) {
			save.setFlag(KEY_RACES_DAY, today);
			Write(KEY_RACES_LEFT, RACES_PER_DAY);
		}
		return save.getValueAsInt(KEY_RACES_LEFT);
	}

	public void raceDone() {
		Write(KEY_RACES_LEFT, Mathf.Max(0, racesLeft() - 1));
	}
	#endregion

	#region PLAYER
	/// <summary>
	/// The chosen rider, -1 until one is chosen.
	/// </summary>
	public int SelectedBiker {
		get { return save.getValueAsInt(KEY_BIKER); }
		set { Write(KEY_BIKER, value); }
	}

	/// <summary>
	/// Whether the Facebook reward was already paid.
	/// </summary>
	public bool CheckFB {
		get { return save.getValueAsBoolean(KEY_FACEBOOK); }
	}

	public void openedFacebook() {
		Write(KEY_FACEBOOK, true);
	}

	/// <summary>
	/// The Facebook button shows while there is a page to open.
	/// </summary>
	public bool canShowFacebook() {
		return !string.IsNullOrEmpty(DataStorage.getInstance().URL_FACEBOOK);
	}

	public void setGgsLogin(bool value) {
		Write(KEY_GGS, value);
	}

	/// <summary>
	/// On the first call of a day pays LoggingReward and returns the days played in a row;
	/// afterwards returns 0 until the next day.
	/// </summary>
	public int getCurrentDay() {
		string last = save.getValueAsText(KEY_LAST_DAY);
		if (last == Today(0)) return 0;
		int days = last == Today(-1) ? save.getValueAsInt(KEY_DAYS) + 1 : 1;
		save.setFlag(KEY_LAST_DAY, Today(0));
		save.setFlag(KEY_DAYS, days);
		Currencies wallet = MyWallet;
		MyWallet = new Currencies(wallet.dollars + LoggingReward.dollars, wallet.racePoints + LoggingReward.racePoints);
		return days;
	}
	#endregion

	#region SAVE
	static string Today(int offsetDays) {
		return DateTime.Today.AddDays(offsetDays).ToString("yyyy-MM-dd");
	}

	void AddFlag(string name, int value) { if (!save.hasFlag(name)) save.addFlag(name, value); }
	void AddFlag(string name, bool value) { if (!save.hasFlag(name)) save.addFlag(name, value); }
	void AddFlag(string name, string value) { if (!save.hasFlag(name)) save.addFlag(name, value); }

	void Write(string name, int value) { save.setFlag(name, value); save.write(); }
	void Write(string name, bool value) { save.setFlag(name, value); save.write(); }
	#endregion
}
