using UnityEngine;

public class GroundAnimal : MonoBehaviour 
{
	public CharacterController controller;

	// Use this for initialization
	void Start ()
	{
		controller = this.gameObject.GetComponent<CharacterController>();
	}
	
	// Update is called once per frame
	void Update () 
	{
		// Falls at a steady 20 units per second until grounded, with no acceleration.
		if(!controller.isGrounded)
			controller.Move(new Vector3(0f, -20f, 0f) * Time.deltaTime);
	}
}
