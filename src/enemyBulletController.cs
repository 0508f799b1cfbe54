using UnityEngine;

[System.Serializable]
public class enemyBulletController : MonoBehaviour {
	
	public float force;
	public int drag;
	public bool floor;
	public Rigidbody starPrefab;
	// Use this for initialization
	public virtual void  Start (){
		// The downward push is applied once at spawn, and drag is set only here.
		rigidbody.AddForce(Vector3.down * force);
		rigidbody.drag = drag;
	}
	
	// Update is called once per frame
	public virtual void  Update (){
	
	}
}
