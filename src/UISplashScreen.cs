using UnityEngine;
using System.Collections;

public class UISplashScreen : MonoBehaviour {

	void Awake()
	{

	}

	// Use this for initialization
	void Start () 
	{
		StartCoroutine (NextScene(3.0f));
	}
	
	// Update is called once per frame
	void Update () 
	{
	
	}

	/// <summary>
	/// Uses scaled time, so a time scale of 0 would hold the splash screen.
	/// </summary>
	IEnumerator NextScene(float waitTime)
	{
		yield return new WaitForSeconds(waitTime);
		Application.LoadLevel("UIMainMenu");
	}
}
