using UnityEngine;
using UnityEngine.UI;

public class changeSize : MonoBehaviour {

	// Use this for initialization
	void Start () {
		// Shows the stored size when the slider appears, so Settings.control must already exist.
		gameObject.GetComponent<Slider>().value = Settings.control.JoystickSize;
	}
	
	// Update is called once per frame
	void Update () {
	
	}

    public void changeJoystickSize()
    {
        // Store the size before reapplying it, because setControlSize reads it back from
        // Settings.control.
        Settings.control.JoystickSize = gameObject.GetComponent<Slider>().value;
        Settings.control.setControlSize();
    }
}
