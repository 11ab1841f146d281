using UnityEngine;
using UnityEngine.UI;

public class ControlSetup : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

    public void setupControl()
    {
        // The toggle state is the only input here; the Settings fields are derived from it.
        if (gameObject.GetComponent<Toggle>().isOn)
        {
            Settings.control.IsJoystick = true;
        }
        else
        {
            Settings.control.IsJoystick = false;
        }
        
        // This also rewrites both toggles' isOn, so the joystick and pad toggles always stay
        // opposite.
        Settings.control.setControlActive();
    }
}
