using UnityEngine;

/// <summary>
/// The rider models of the rider screen, one shown at a time, and the riders' skins for the race.
/// </summary>
public class BikerManager : MonoBehaviour {

	/// <summary>
	/// One rider model; Index is its place in bikers.
	/// </summary>
	public class Biker : MonoBehaviour {
		public int Index;
	}

	public static BikerManager Instance;

	public Biker[] bikers;
	/// <summary>
	/// Rider skins, by SelectedBiker.
	/// </summary>
	public Texture[] textures;

	private int _cIndex;

	public Biker CurrentBiker {
		get { return bikers[_cIndex]; }
	}

	void Awake() {
		Instance = this;
		for (int i = 0; i < bikers.Length; i++) {
			bikers[i].Index = i;
		}
		_cIndex = Mathf.Clamp(DataManager.Instance.SelectedBiker, 0, Mathf.Max(0, bikers.Length - 1));
		Hide();
	}

	public void Show() {
		for (int i = 0; i < bikers.Length; i++) {
			bikers[i].gameObject.SetActive(i == _cIndex);
		}
	}

	public void Hide() {
		foreach (Biker biker in bikers) {
			biker.gameObject.SetActive(false);
		}
	}

	public int Prev() {
		if (_cIndex > 0) _cIndex--;
		Show();
		return _cIndex;
	}

	public int Next() {
		if (_cIndex < bikers.Length - 1) _cIndex++;
		Show();
		return _cIndex;
	}
}
