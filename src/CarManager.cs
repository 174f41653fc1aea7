using UnityEngine;

/// <summary>
/// The bikes of a scene; only the current one is shown. In a race scene it also hands the chosen
/// bike and the opponent's to InGameManager.
/// </summary>
public class CarManager : MonoBehaviour {

	public enum Direction {
		Next,
		Prev,
		None
	}

	public static CarManager Instance;

	/// <summary>
	/// Every bike, its Index being its place here.
	/// </summary>
	public Car[] cars;
	/// <summary>
	/// The opponent's bike, in a race scene only.
	/// </summary>
	public Car computerCar;

	private int _cIndex;

	public int CurrentCarIndex {
		get { return _cIndex; }
	}

	public Car CurrentCar {
		get { return cars[_cIndex]; }
	}

	void Awake() {
		Instance = this;
		for (int i = 0; i < cars.Length; i++) {
			cars[i].Index = i;
		}
		// The first scene of a launch opens on the bike chosen in the garage. A chosen bike that
		// was sold gives way to the first bike owned, which becomes the choice.
		int mine = DataManager.Instance.MyCar.Index;
		if (!cars[mine].IsAcquired && !DataManager.Instance.CarListIsEmpty()) {
			for (int i = cars.Length - 1; i >= 0; i--) {
				if (cars[i].IsAcquired) mine = i;
			}
			DataManager.Instance.MyCar.Index = mine;
			DataStorage.getInstance().SelectedCarIndex = mine;
		}
		if (DataStorage.getInstance().SelectedCarIndex < 0) {
			DataStorage.getInstance().SelectedCarIndex = mine;
		}
		_cIndex = DataStorage.getInstance().SelectedCarIndex;
		ShowOnly(_cIndex);
		if (computerCar != null) {
			JoinRace();
		}
	}

	/// <summary>
	/// Moves to the next or previous bike (or to index when it is not -1) and shows it; returns
	/// whether it is owned.
	/// </summary>
	public bool ChangeSelectedCar(Direction dir, int index) {
		if (index >= 0 && index < cars.Length) {
			_cIndex = index;
		} else if (dir == Direction.Next && _cIndex < cars.Length - 1) {
			_cIndex++;
		} else if (dir == Direction.Prev && _cIndex > 0) {
			_cIndex--;
		}
		ShowOnly(_cIndex);
		return CurrentCar.IsAcquired;
	}

	public void HideSelectedCar() {
		CurrentCar.Active = false;
	}

	/// <summary>
	/// Shows the bike picked from the garage list; the next scenes open on it.
	/// </summary>
	public void ChangeSelectedCarInGarage(int index) {
		ChangeSelectedCar(Direction.None, index);
		DataStorage.getInstance().SelectedCarIndex = index;
	}

	public int GetNumOwnCars() {
		int count = 0;
		foreach (Car car in cars) {
			if (car.IsAcquired) count++;
		}
		return count;
	}

	void ShowOnly(int index) {
		for (int i = 0; i < cars.Length; i++) {
			cars[i].Active = i == index;
		}
	}

	/// <summary>
	/// The chosen bike races as the player; the opponent rides the same bike without upgrades.
	/// </summary>
	void JoinRace() {
		InGameManager game = (InGameManager)FindObjectOfType(typeof(InGameManager));
		CurrentCar.tag = "Player";
		game.Player = CurrentCar;
		computerCar.Index = _cIndex;
		computerCar.TopSpeedLevel = 0;
		computerCar.AccelerationLevel = 0;
		computerCar.GripLevel = 0;
		computerCar.HasNitro = false;
		game.Computer = computerCar;
	}
}
