using UnityEngine;

[System.Serializable]
public class SlowController : MonoBehaviour {
	
	public Material slow;
	
	// Use this for initialization
	public virtual void  Start (){
		
	}
	
	// Update is called once per frame
	public virtual void  Update (){
		
		// A Slow object that drops below y = 0 switches to the slow material with an unlit
		// transparent shader.
		if(transform.position.y < 0 && transform.tag == "Slow")
		{
			renderer.material = slow;
			renderer.material.shader = Shader.Find("Unlit/Transparent");
		}
	}
}
