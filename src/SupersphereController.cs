/*
 * Sets rigidbody drag from an inspector value each physics step, counts floor contacts, and on
 * enemy contact destroys itself while spawning two star prefabs.
 */
using UnityEngine;

[System.Serializable]
public class SupersphereController : MonoBehaviour {
		
	public Rigidbody starPrefab;
	
	public Material explosion;
	public int drag;
	public int counter;
	// Use this for initialization
	public virtual void  Start (){
		counter = 0;
	}
	
	public virtual void  OnCollisionEnter ( Collision collision){
		if(collision.gameObject.tag == "Enemy")
		{
			// Destroy is deferred to the end of the frame, so the retag and the spawns below still
			// run.
			Destroy(gameObject);
			tag = "Star";	
			Rigidbody star = (Rigidbody)Instantiate(starPrefab, transform.position, Quaternion.identity);
			star.position += Vector3.up * 20;
			
			Instantiate(starPrefab, transform.position, Quaternion.identity);
		}
		if(collision.gameObject.tag == "Floor"){
			counter++;
		}
		if(counter > 0 && collision.gameObject.tag == "SuperStar")
		{
			Destroy(collision.gameObject);
		} 
	}
	
	public virtual void  FixedUpdate (){
		
		rigidbody.drag = drag;
	}
	
	// Update is called once per frame
	public virtual void  Update (){
		
	}
}
