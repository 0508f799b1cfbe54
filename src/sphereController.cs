/*
 * Recolours the sphere on contact: touching the floor applies the first material, touching an
 * enemy applies the second and retags this sphere as Enemy, and drag is reapplied from the
 * inspector value every physics step.
 */
using UnityEngine;

[System.Serializable]
public class sphereController : MonoBehaviour {
	
	
	public Material[] materialArray = new Material[3];
	public string test;
	public Rigidbody target;
	public int drag;
	public Material slow;
	
	// Use this for initialization
	public virtual void  Start (){
		
	}
	
	
	public virtual void  OnCollisionEnter ( Collision collision){ 
		if(renderer.material != materialArray[1])
		{
			if(collision.gameObject.tag == "Floor")	
			{
				
				renderer.material = materialArray[0];
				renderer.material.shader = Shader.Find("Unlit/Transparent");
			}
			if(collision.gameObject.tag == "Enemy")	
			{
				renderer.material = materialArray[1];
				tag = "Enemy";
				renderer.material.shader = Shader.Find("Unlit/Transparent");
			}
		}
	}
	
	public virtual void  FixedUpdate (){
		
		rigidbody.drag = drag;
	}

	public virtual void  Update (){
		
	}
}
