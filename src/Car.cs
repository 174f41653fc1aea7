/*
 * Represents one selectable bike. Assigning Index loads its upgrade levels, price, ownership and
 * body color from DataManager and DataStorage, and it turns off nitro and the rider. The color,
 * nitro, night light and rider properties work directly on named child objects under the
 * transform. Upgrade levels change only in memory until SaveUpgrades runs, while IsAcquired is
 * stored at once.
 */
using UnityEngine;

public class Car : MonoBehaviour 
{
	

	public enum ShiftType
	{
		GOOD = 0,
		PERFECT
	}
	
	private bool	_isAcquired;
	
	
	/// <summary>
	/// Stays -1 until Index is assigned, and Init uses it as the key for every lookup.
	/// </summary>
	public int _index = -1;
	private int _topSpeedLevel = 0;
	private int _accelerationLevel = 0;
	private int _gripLevel = 0;
	private bool _hasNitro = false;
	private Color _colorCar;
	private DataManager.Currencies _price;
	private bool _nightMode;
	private bool _showBiker;
	
	public bool Active
	{
		get { return gameObject.activeSelf; }
		set { gameObject.SetActive(value); }
	}

	public bool IsAcquired
	{
		get { return _isAcquired;}
		set 
		{ 
			_isAcquired = value;
			// Ownership is stored as soon as it is set, unlike the upgrade levels.
			DataManager.Instance.SetAvailableCarsByIndex (_index,value);

		}
	}
	
	public int Index
	{
		get { return _index;}
		// Each assignment runs Init again, which overwrites any upgrade levels that were changed
		// but not saved.
		set { _index = value; Init(); }
	}
	
	public int TopSpeedLevel
	{
		get { return _topSpeedLevel;}
		set { _topSpeedLevel = value;}
	}
	
	public int AccelerationLevel
	{
		get { return _accelerationLevel;}
		set { _accelerationLevel = value;}
	}
	
	public int GripLevel
	{
		get { return _gripLevel;}
		set { _gripLevel = value;}
	}
	
	public bool HasNitro
	{
		get { return _hasNitro;}
		set { _hasNitro = value;}
	}

	public DataManager.Currencies Price
	{
		get { return _price;}
		set { _price = value;}
	}
	
	public Color ColorCar
	{
		get 
		{
			// Reads the color of the last material whose name contains body_mat. If none match, it
			// returns the previously stored _colorCar.
			Material[] materials = transform.FindChild("bike/body").renderer.materials;
			for (int i=0;i<materials.Length; i++)
			{
				if (materials[i].name.Contains("body_mat"))
				{
					_colorCar = transform.FindChild("bike/body").renderer.materials[i].color;
				}
			}
			return _colorCar;
		}
		set 
		{
			_colorCar = value;
			Material[] materials = transform.FindChild("bike/body").renderer.materials;
			for (int i=0;i<materials.Length; i++)
			{
				if (materials[i].name.Contains("body_mat"))
				{
					materials[i].color = value;
				}
			}

		}
	}
	
	public bool Nitro
	{
		set
		{
			// Turns emission on or off for every child of each direct child whose name contains
			// Nitro, but the getter only checks Nitro/nitro_effect.
			foreach (Transform item in transform)
			{
				if (item.name.Contains("Nitro"))
				{
					foreach (Transform item_inside in item)
					{
						item_inside.GetComponent<ParticleSystem>().enableEmission = value;
					}
				}
			}

		}
		get
		{
			return transform.Find("Nitro/nitro_effect").GetComponent<ParticleSystem>().enableEmission;
		}
	}
	
	public bool NightMode
	{
		get { return _nightMode; }
		set 
		{
			_nightMode = value;
			Light light = gameObject.transform.FindChild("light_effect").GetComponent<Light>();
			light.enabled = value;
			light.renderMode = LightRenderMode.ForcePixel;
		}
	}
	
	
	
	
	
	public bool ShowBiker
	{
		get { return _showBiker; }
		set 
		{
			_showBiker = value;
			GameObject biker = transform.FindChild("biker").gameObject;
			biker.SetActive(value);
			// The rider texture is swapped only in scenes whose name contains Map and on the
			// object tagged Player.
			if (Application.loadedLevelName.Contains("Map") && this.tag == "Player")
				biker.transform.FindChild("biker-v3").renderer.material.mainTexture = BikerManager.Instance.textures[DataManager.Instance.SelectedBiker];
		}
	}
	
	
	 
	
	private void Init ()
	{
		DataManager.Skills skills = DataManager.Instance.ReadUpgradesCarByIndex(_index);
		DataManager.Currencies price = DataManager.Instance.ReadPricesCarByIndex(_index);
		ColorCar = DataStorage.getInstance().allCarColors[_index];
		Nitro = false;
		ShowBiker = false;
		// Assigns the field rather than IsAcquired, so loading does not write the value back.
		_isAcquired = DataManager.Instance.CheckAvailableCarByIndex(_index);
		_topSpeedLevel = skills.TopSpeedLevel;
		_accelerationLevel = skills.AccelerationLevel;
		_gripLevel = skills.GripLevel;
		_hasNitro = skills.HasNitro;
		_price = price;
	}
	
	public void SaveUpgrades ()
	{
		// Stores only the four upgrade values under _index. Price and ownership are not included.
		DataManager.Skills skills = new DataManager.Skills();
		skills.TopSpeedLevel = _topSpeedLevel;
		skills.AccelerationLevel = _accelerationLevel;
		skills.GripLevel = _gripLevel;
		skills.HasNitro = _hasNitro;
		DataManager.Instance.WriteUpgradesCarByIndex(_index,skills);
	}
}
