/*
 * Sets this object's Animator playback speed every frame from the levelNumber stored in
 * PlayerPrefs, rising from 0.3 on levels 1 and 2 to full speed on level 10.
 */
using UnityEngine;

public class animationSpeedController : MonoBehaviour {

	private Animator anim;

	// Use this for initialization
	void Start () {
	
		anim = GetComponent<Animator>();
	}
	
	// Update is called once per frame
	void Update () {
	
		// Levels outside 1 to 10 match no branch, so the Animator keeps its last speed, which is 1
		// by default.
		if(PlayerPrefs.GetInt("levelNumber")==1)
		{
			anim.speed = 0.3f;
		}
		if(PlayerPrefs.GetInt("levelNumber")==2)
		{
			anim.speed = 0.3f;
		}
		if(PlayerPrefs.GetInt("levelNumber")==3)
		{
			anim.speed = 0.4f;
		}
		if(PlayerPrefs.GetInt("levelNumber")==4)
		{
			anim.speed = 0.5f;
		}
		if(PlayerPrefs.GetInt("levelNumber")==5)
		{
			anim.speed = 0.6f;
		}
		if(PlayerPrefs.GetInt("levelNumber")==6)
		{
			anim.speed = 0.6f;
		}
		if(PlayerPrefs.GetInt("levelNumber")==7)
		{
			anim.speed = 0.7f;
		}
		if(PlayerPrefs.GetInt("levelNumber")==8)
		{
			anim.speed = 0.8f;
		}
		if(PlayerPrefs.GetInt("levelNumber")==9)
		{
			anim.speed = 0.9f;
		}
		if(PlayerPrefs.GetInt("levelNumber")==10)
		{
			anim.speed = 1f;
		}

	}
}
