/*
 * Rotates six showcased vehicles together around the y axis with horizontal swipes of the first
 * touch, starting each swipe from the first vehicle's current yaw.
 */
using UnityEngine;

public class UICameraSwipe : MonoBehaviour {

	public Transform[] Vehicle;
	float rotation;
	public bool StartTouching=false;
	bool FirstTime=true;
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		if(Input.touchCount > 0)
		{
			StartTouching=true;
		}
		else
		{
			StartTouching=false;
			// Resetting FirstTime while no finger is down makes the next swipe re-read the yaw
			// instead of continuing from an old value.
			FirstTime=true;
		}

		// The i<1 bound limits the loop to one pass, so only touch 0 is used.
		for(int i=0;i<Input.touchCount && i<1;i++)
		{
			if(FirstTime)
			{
				Debug.Log("hello");
				rotation=Vehicle[0].eulerAngles.y;
				Debug.Log(rotation);
			}
			FirstTime=false;
			// Dragging right lowers the yaw: a 10-pixel move in a 0.02 s frame subtracts 10 * 0.02
			// * 50 = 10 degrees.
			rotation +=- Input.GetTouch(0).deltaPosition.x * Time.deltaTime * 100/2;
			Vehicle[0].eulerAngles = new Vector3(0,rotation, 0);
			Vehicle[1].eulerAngles = new Vector3(0,rotation, 0);
			Vehicle[2].eulerAngles = new Vector3(0,rotation, 0);
			Vehicle[3].eulerAngles = new Vector3(0,rotation, 0);
			Vehicle[4].eulerAngles = new Vector3(0,rotation, 0);
			Vehicle[5].eulerAngles = new Vector3(0,rotation, 0);
		}
	}
}
