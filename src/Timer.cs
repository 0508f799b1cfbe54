/*
 * Counts the field down once per second after a one-second delay, writing each value to the Timer
 * object's TextMesh and stopping at zero.
 */
using UnityEngine;

[System.Serializable]
public class Timer : MonoBehaviour {
	
	public int seconds = 60;
	private TextMesh textMesh;
	
	// Use this for initialization
	public virtual void  Start (){
		textMesh = (TextMesh)GameObject.Find("Timer").GetComponent(typeof(TextMesh));
		textMesh.text = seconds.ToString();
		InvokeRepeating("Countdown", 1.0f, 1.0f);

	}
	
	public virtual void  Countdown (){
		if(--seconds == 0) CancelInvoke("Countdown");
		textMesh.text = seconds.ToString();
	}
}
