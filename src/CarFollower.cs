/*
 * Keeps this object level with the car along z, only ever moving forward.
 */
using UnityEngine;

public class CarFollower : MonoBehaviour {

	public CarController car;

	void Update(){
		if(car.gameObject.transform.position.z>=transform.position.z){
			transform.position=new Vector3(transform.position.x,transform.position.y,car.gameObject.transform.position.z);
		}
	}

}
