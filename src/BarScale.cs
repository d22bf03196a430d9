/*
 * Eases three UI bars toward target widths: each frame Update moves each RectTransform's x scale
 * toward its My value, while y and z stay fixed at 1.
 */
using UnityEngine;

public class BarScale : MonoBehaviour {

	public RectTransform Pick;
	public RectTransform Brakes;
	public RectTransform Power;
	public float MyPick;
	public float MyBrake;
	public float MyPower;
	// Use this for initialization
	void OnEnable () {

	}
	
	// Update is called once per frame
	void Update () {
		// MoveTowards caps each step at half of deltaTime, so a bar's x scale changes by at most
		// 0.5 per second and never overshoots; going from 0 to 1 takes two seconds.
		Pick.localScale=new Vector3(Mathf.MoveTowards(Pick.localScale.x,MyPick,Time.deltaTime/2),1,1);
		Brakes.localScale=new Vector3(Mathf.MoveTowards(Brakes.localScale.x,MyBrake,Time.deltaTime/2),1,1);
		Power.localScale=new Vector3(Mathf.MoveTowards(Power.localScale.x,MyPower,Time.deltaTime/2),1,1);
	}
}
