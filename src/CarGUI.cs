using UnityEngine;


[RequireComponent(typeof (GUIText))]

public class CarGUI : MonoBehaviour
{
	
	// m/s to mph conversion factor
	const float MpsToMph = 2.237f;	
	
	// Car being monitored
	public CarController car;		

	// Display text to show
	string display = "{0:0} mph \nGear: {1:0}/{2:0}\nRevs {3:0%}\nThrottle: {4:0%}\n";	

	/// <summary>
	/// GearNum is shown plus one, so gear 0 reads as 1; Revs and Throttle are formatted as
	/// percentages.
	/// </summary>
	void Update()
	{
		// Format the text to display
		object[] args =	{ car.CurrentSpeed * MpsToMph,
							car.GearNum + 1,
							car.NumGears,
							car.RevsFactor,
							car.AccelInput
		};

		// Update GUI
		guiText.text = string.Format (display, args);
	}	
	
}
