/*
 * Runs one race between a player car and a computer car and tells other scripts about each phase
 * through events. Awake publishes the single Instance. Start places the finish line and sets up
 * night mode and the bikers. The expected call order is StartCamAnim, then StartRace, then
 * EndRace. CamComplete fires automatically after the camera tween and hands the camera to the
 * player car. Race times are measured from the startTime that StartRace records, and EndRace
 * applies rewards and progress before notifying listeners.
 */
using UnityEngine;
using System.Collections; 


public class InGameManager : MonoBehaviour {
	
	// events
	public delegate void animCamComplete();
	public event animCamComplete EventAnimCamComplete;
	public delegate void startingRace();
	public event startingRace EventStartingRace;
	public delegate void usingNitro(bool state);
	public event usingNitro EventUsingNitro;
	public delegate void endingRace(Winner winner);
	public event endingRace EventEndingRace;
	public delegate void difficulty(Difficulty difficulty);
	public event difficulty EventDifficultySet;
	
	// enum
	public enum Winner {
		NotSet,
		Player,
		Computer
	}
	
	public enum Difficulty {
		NotSet,
		Easy,
		Medium,
		Hard
	}
	
	// properties
	public static InGameManager Instance;
	public Transform StartLine;
	public Transform FinishLine;
	public Transform[] camPoints;
	public GameObject buildings;
	
	private Car _player;
	public Car Player {
		get { return _player; }
		set { _player = value; }
	}
	private Car _computer;
	public Car Computer {
		get { return _computer; }
		set { _computer = value; }
	}
	private float _timeRacePlayer;
	public float TimeRacePlayer {
		// The setter takes an absolute Time.time and stores the elapsed race time. For example,
		// startTime 12.0 and value 47.5 store 35.5, so StartRace must have run first.
		get { return _timeRacePlayer; }
		set { _timeRacePlayer = value - startTime; }
	}
	private float _timeRaceComputer;
	public float TimeRaceComputer {
		get { return _timeRaceComputer; }
		set { _timeRaceComputer = value - startTime; }
	}
	/// <summary>
	/// This is the distance along z between the two lines, whichever one is further forward. For
	/// example, a StartLine at z 10 and a finish at 1179 give 1169.
	/// </summary>
	public float LengthRace {
		get { return Mathf.Abs(FinishLine.localPosition.z - StartLine.localPosition.z); }
	}
	
	/// <summary>
	/// This is the length of the intro camera tween in seconds, and it is also the delay before
	/// CamComplete runs.
	/// </summary>
	private float animCamDuration = 3f;
	
	private float startTime;
	
	private DataManager.Currencies _reward;
	public DataManager.Currencies Reward {
		get { return _reward; }
		set { _reward = value; }
	}
	private Difficulty _difficulty;
	public Difficulty LevelOfDifficulty {
		get { return _difficulty; }
		set { _difficulty = value; }
	}
	private bool _isPlayerWinner;
	public bool IsPlayerWinner {
		get { return _isPlayerWinner; }
	}
	
	public bool raceIsDone;
	

	// methods
	void Awake()
	{
		Instance = this;
	}
	
	IEnumerator Start ()
	{
		
		// There are three possible finish distances. The career option index must be 0 to 2 to
		// pick one, and other races pick at random, because integer Random.Range(0, 3) never
		// returns 3.
		float[] finishPosZ = {1310, 1179, 1048};
		if (DataStorage.getInstance().RaceType == DataStorage.EnumRaceType.Career)
		{
			FinishLine.localPosition = new Vector3(0, 0, finishPosZ[DataStorage.getInstance().SelectedOption]); 
		}	
		else
		{
			FinishLine.localPosition = new Vector3(0, 0, finishPosZ[Random.Range(0, 3)]);
		}
		
		Camera.main.transform.position = camPoints[0].position;
		
		// Any scene whose loaded name contains the character 3 is raced in night mode.
		if (Application.loadedLevelName.Contains("3"))
		{
			Player.NightMode = true;
			Computer.NightMode = true;
		}
		else
		{
			Player.NightMode = false;
			Computer.NightMode = false;
		}
		
		Player.ShowBiker = true;
		Computer.ShowBiker = true;
		yield return new WaitForSeconds(0.1f);
	}
	
	/// <summary>
	/// Sends the chosen difficulty to listeners and then tweens the camera from camPoints[0] to
	/// camPoints[1].
	/// </summary>
	public void StartCamAnim ()
	{
		if (EventDifficultySet != null) {
			EventDifficultySet(_difficulty);
		}
		iTween.MoveTo(Camera.main.gameObject,iTween.Hash("position", camPoints[1].position, "time", animCamDuration, "easetype", iTween.EaseType.easeOutSine));
		iTween.RotateTo(Camera.main.gameObject, iTween.Hash("rotation", camPoints[1].localEulerAngles, "time", animCamDuration, "easetype", iTween.EaseType.easeOutSine));
		// The delayed call matches the tween time so the camera is attached to the player only
		// after it arrives.
		Invoke("CamComplete", animCamDuration);
	}
	
	public void StartRace ()
	{
		if (EventStartingRace != null)
		{
			EventStartingRace();
		}
			
		// The driving components are added here rather than earlier, so neither car can be
		// controlled before the race starts.
		Player.gameObject.AddComponent<CarUserControl>();
		Computer.gameObject.AddComponent<ComputerControl>();
		
		Player.gameObject.GetComponent<CarController>().removeFoot();
		Computer.gameObject.GetComponent<CarController>().removeFoot();
		// Difficulty NotSet matches none of these branches and leaves ComputerControl's own
		// default in place.
		if (LevelOfDifficulty == Difficulty.Easy)
		{
			Computer.GetComponent<ComputerControl>().difficulty = ComputerControl.Difficulty.EASY;
		}
		if (LevelOfDifficulty == Difficulty.Medium)
		{
			Computer.GetComponent<ComputerControl>().difficulty = ComputerControl.Difficulty.MEDIUM;
		}
		if (LevelOfDifficulty == Difficulty.Hard)
		{
			Computer.GetComponent<ComputerControl>().difficulty = ComputerControl.Difficulty.HARD;
		}
		
		startTime = Time.time;
	}
	
	public void EndRace (Winner winner)
	{
		// Detaching the camera from the player car keeps the view from following the car after the
		// finish.
		raceIsDone = true;
		
		Camera.main.transform.parent = null;
		
		// set winner variables
		if (winner == Winner.Player)
		{
			_isPlayerWinner = true;
			SoundManager.Instance.PlaySound("cash", this.gameObject);
			// The reward is paid only when the player wins.
			DataManager.Instance.MyRP += Instance.Reward.racePoints;
			DataManager.Instance.MyDollars += Instance.Reward.dollars;
			if (DataStorage.getInstance().RaceType == DataStorage.EnumRaceType.Career)
			{
				Debug.Log("indexCheckpoint: " + DataStorage.getInstance().SelectedCheckpoint);
				Debug.Log("indexRace: " + DataStorage.getInstance().SelectedOption);
				// In career mode a win unlocks the next option, SelectedOption+1, on the current
				// checkpoint.
				DataManager.Instance.SetAvailableCheckpoints(DataStorage.getInstance().SelectedCheckpoint, DataStorage.getInstance().SelectedOption+1);
			}
		}

			// This runs for every race result, whether the player won or lost.
			DataManager.Instance.raceDone();
		
		if (EventEndingRace != null)
		{
			EventEndingRace(winner);	// call event
		}
	}
	
	public void IsUsingNitro (bool state)
	{
		if (EventUsingNitro != null)
		{
			EventUsingNitro(state);
		}
	}
	
	/// <summary>
	/// This runs once, through the Invoke in StartCamAnim. It makes the camera a child of the
	/// player car and gives it a CarCamera that follows the player.
	/// </summary>
	private void CamComplete ()
	{
		Camera.main.transform.parent = Player.transform;
		Camera.main.gameObject.AddComponent<CarCamera>().car = Player.transform;
		if (EventAnimCamComplete != null)
		{
			EventAnimCamComplete();
		}
	}
	
	/// <summary>
	/// From now on the buildings hide while the camera looks from the other side, and show again
	/// when it comes back.
	/// </summary>
	public void HideBuildings ()
	{
		// Removing the handler before adding it keeps repeated calls from subscribing the same
		// handler twice.
		CarCamera.Instance.PositionChanged -= HandlePositionChanged;
		CarCamera.Instance.PositionChanged += HandlePositionChanged;
	}

	private void HandlePositionChanged (int position)
	{
		// The buildings are visible only in camera position 1 and hidden in every other position.
		buildings.SetActive(position == 1);
	}
}
