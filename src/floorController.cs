/*
 * Counts every collision entry, and while objects rest on it schedules their removal with a delay
 * set by tag: Enemy immediately, Star and AntiEnemy after one second, SuperStar and PlusLive after
 * two, Slow after three.
 */
using UnityEngine;

[System.Serializable]
public class floorController : MonoBehaviour {
	
	public int hit;
	// Use this for initialization
	public virtual void  Start (){
		hit = 0;
	}
	
	public virtual void  OnCollisionEnter ( Collision collision){
		hit++;
		print (hit);
	}
	
	/// <summary>
	/// Runs every physics step while contact lasts, so Destroy is requested repeatedly.
	/// </summary>
	public virtual void  OnCollisionStay ( Collision collision){
		if(collision.gameObject.tag == "Star")	
			Destroy(collision.gameObject, 1.0f);
		
		if(collision.gameObject.tag == "Enemy")	
			Destroy(collision.gameObject, 0);
		
		if(collision.gameObject.tag == "Slow")	
			Destroy(collision.gameObject, 3);
		
		if(collision.gameObject.tag == "SuperStar")	
			Destroy(collision.gameObject, 2);
			
		if(collision.gameObject.tag == "PlusLive")	
			Destroy(collision.gameObject, 2);
		
		if(collision.gameObject.tag == "AntiEnemy")	
			Destroy(collision.gameObject, 1.0f);
	}
	
	// Update is called once per frame
	public virtual void  Update (){
		
	}
}
