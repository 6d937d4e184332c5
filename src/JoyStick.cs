using UnityEngine;

/// <summary>
/// The joystick's hold on the wolf's animation; the steering itself is not in this project.
/// GamePlayTapBehaviour takes the hold away while the howl plays.
/// </summary>
public class JoyStick : MonoBehaviour {

	public GameObject player;

	bool animationState = true;

	void setAnimationState(bool state)
	{
		animationState = state;
	}

	void runIdleAnim()
	{
		if(animationState)
			player.animation.Play("idleLookAround");
	}
}
