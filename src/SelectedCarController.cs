/*
 * On scene load, activates the car whose index is stored under CarNo in PlayerPrefs and points the
 * vehicle camera at that car.
 */
using UnityEngine;

public class SelectedCarController : MonoBehaviour {

	public GameObject[] Cars;

	public VehicleCamera sm;

	// Use this for initialization
	void Awake () {
		// Clears the global audio pause, which UIMainMenu sets when music is muted.
		AudioListener.pause=false;
        int CarVal = PlayerPrefs.GetInt("CarNo");

		// Only values 0 to 4 are handled; any other CarNo activates no car and leaves the camera
		// target as it was.
		if(CarVal==0)
		{
			Cars[0].SetActive(true);
			sm.target = Cars[0].transform;
		}
		else if(CarVal==1)
		{
			Cars[1].SetActive(true);
			sm.target = Cars[1].transform;
		}
		else if(CarVal==2)
		{
			Cars[2].SetActive(true);
			sm.target = Cars[2].transform;
		}
		else if(CarVal==3)
		{
			Cars[3].SetActive(true);
			sm.target = Cars[3].transform;
		}
		else if(CarVal==4)
		{
			Cars[4].SetActive(true);
			sm.target = Cars[4].transform;
		}
	}
	
	// Update is called once per frame
    void Update()
    {
        Debug.Log("CAR NO in scene == " + PlayerPrefs.GetInt("CarNo"));
	}
}
