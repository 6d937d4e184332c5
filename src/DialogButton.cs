using UnityEngine;

/// <summary>
/// A tappable button. A tap raises TouchDown_Click_Event with the button's GameObject. Tagging is
/// left to the screen that wires it, such as a level's index.
/// </summary>
public class DialogButton : MonoBehaviour {

	public event System.Action<GameObject> TouchDown_Click_Event;
	public int Tagging;

	// The engine sends this on a tap on the object.
	void OnMouseDown()
	{
		if(TouchDown_Click_Event != null)
			TouchDown_Click_Event(gameObject);
	}
}
