/*
 * Swings the camera around the car, at 90 degrees per second, to a yaw of 270 when position is -1
 * or about 0 when it is 1, and raises PositionChanged once it arrives. eventThrowType records the
 * last value raised, so the event fires only on a change.
 */
using UnityEngine;
using pd.common;

public class CarCamera : MonoBehaviour {

	static public CarCamera Instance;

	public Transform car;

	public int position = 1;
	public int eventThrowType;

	public delegate void PositionChangeDelegate( int position );
	public event PositionChangeDelegate PositionChanged;
	void Awake(){
		Instance = this;
	}

	void Update(){
		if(position==-1){
			if(Mathf.Abs(transform.eulerAngles.y-270)>=1.5f){
				transform.RotateAround(car.position,Vector3.down,90*Time.deltaTime);
			}else{
				if(eventThrowType!=-1){
					eventThrowType=(-1);
					if(this.PositionChanged != null){
						this.PositionChanged(eventThrowType);
					}
				}
			}

		}
		if(position==1){
			// A yaw below 1.5 or at least 358 counts as having arrived at 0.
			if(transform.eulerAngles.y>=1.5f){
				if(transform.eulerAngles.y<358f){
					transform.RotateAround(car.position,Vector3.down,-90*Time.deltaTime);
				}else{
					if(eventThrowType!=1){
						eventThrowType=(1);
						if(this.PositionChanged != null){
							this.PositionChanged(eventThrowType);
						}
					}
				}
			}else{
				if(eventThrowType!=1){
					eventThrowType=(1);
					if(this.PositionChanged != null){
						this.PositionChanged(eventThrowType);
					}
				}
			}

		}
	}
}
