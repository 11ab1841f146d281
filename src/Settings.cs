/*
 * Keeps one shared settings object alive across scene loads and exposes it to other scripts
 * through the static control field. On-screen buttons set the press flags through paired down and
 * up methods. With the joystick, getJoystickInput sets the left and right flags from the joystick
 * direction instead. Start picks a control scale from the screen's aspect ratio, shows the chosen
 * control, places the controls above any banner ad, syncs the toggles and the sound icon, and then
 * clears every press flag. reload restores normal time and goes back to the Start scene.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using System;
using UnityEngine.UI;

public class Settings : MonoBehaviour {

    /// <summary>
    /// Set by the first instance to run Awake. Any later instance destroys its own GameObject, so
    /// once this is set it keeps pointing at the first one.
    /// </summary>
    public static Settings control;
    public bool IsSoundOn = true;
    public bool IsJoystick = false;
    public SingleJoystick singleJoystick;
    private Vector3 JoystickInput;
    public bool isPause = false;
    public bool isStopControl = false;
    public GameObject ControlPad;
    public GameObject Joystick;
    public GameObject JumpButton;
    public Sprite JumpButtonJoystick;
    public Sprite JumpButtonControlPad;
    public GameObject SoundButton;
    public Toggle JoystickToggle;
    public Toggle ControlPadToggle;
    /// <summary>
    /// Scale in tenths: setControlSize divides it by 10, so 10 gives a scale of 1 and 6 gives 0.6.
    /// </summary>
    public float JoystickSize = 10f;

    // Button press
    public bool isUpButtonPress = false;
    public bool isDownButtonPress = false;
    public bool isLeftButtonPress = false;
    public bool isRightButtonPress = false;
    public bool isJumpButtonPress = false;

    void Awake()
    {
        if (control == null)
        {
            DontDestroyOnLoad(gameObject);
            control = this;
        }
        else if (control != this)
        {
            Destroy(gameObject);
        }
    }

	// Use this for initialization
	void Start () {
        // The cast to float avoids integer division, under which 1920/1080 would be 1. For
        // example, 1920x1080 gives 1.78, so the size is 10, and 1024x768 gives 1.33, so the size
        // is 6.
        if ((Screen.width / (float)Screen.height) >= 1.55f)
        {
            JoystickSize = 10f;
        }
        else
        {
            JoystickSize = 6f;
        }
        setControlActive();
        setControlSize();
        setToggleOnOff();
        setSoundIcon();
        isUpButtonPress = false;
        isDownButtonPress = false;
        isLeftButtonPress = false;
        isRightButtonPress = false;
        isJumpButtonPress = false;
	}
	
	// Update is called once per frame
	void Update () {
        
	}

    public void UpButtonDown()
    {
        isUpButtonPress = true;
    }

    public void UpButtonUp() {
        isUpButtonPress = false;
    }

    public void DownButtonDown()
    {
        isDownButtonPress = true;
    }

    public void DownButtonUp()
    {
        isDownButtonPress = false;
    }

    public void LeftButtonDown()
    {
        isLeftButtonPress = true;
    }

    public void LeftButtonUp()
    {
        isLeftButtonPress = false;
    }

    public void RightButtonDown()
    {
        isRightButtonPress = true;
    }

    public void RightButtonUp()
    {
        isRightButtonPress = false;
    }

    public void JumpDown()
    {
        isJumpButtonPress = true;
    }

    public void JumpUp()
    {
        isJumpButtonPress = false;
    }

    public void setControlActive()
    {
        // Reads the flag through the static instance, which is this same object once duplicates
        // have destroyed themselves.
        if (Settings.control.IsJoystick)
        {
            Joystick.SetActive(true);
            ControlPad.SetActive(false);
            JoystickToggle.isOn=true;
            ControlPadToggle.isOn = false;
            JumpButton.GetComponent<Image>().sprite = JumpButtonJoystick;
        }
        else
        {
            Joystick.SetActive(false);
            ControlPad.SetActive(true);
            JoystickToggle.isOn = false;
            ControlPadToggle.isOn = true;
            JumpButton.GetComponent<Image>().sprite = JumpButtonControlPad;
        }
    }

    /// <summary>
    /// Writes only the left and right flags. The up, down and jump flags are left as they are, so
    /// jump still comes from JumpDown and JumpUp.
    /// </summary>
    public void getJoystickInput()
    {
        JoystickInput = singleJoystick.GetInputDirection();
        // Only a horizontally dominant direction sets left or right. A vertically dominant one, an
        // exact tie such as (0.5, 0.5), or no input, clears both.
        if ((JoystickInput.x > 0) && (Math.Abs(JoystickInput.x) > Math.Abs(JoystickInput.y)))
        {
            isRightButtonPress = true;
            isLeftButtonPress = false;
            Debug.Log("Press Right");
        }
        else if ((JoystickInput.x < 0) && (Math.Abs(JoystickInput.x) > Math.Abs(JoystickInput.y)))
        {
            isRightButtonPress = false;
            isLeftButtonPress = true;
            Debug.Log("Press Left");
        }
        else if ((JoystickInput.y > 0) && (Math.Abs(JoystickInput.y) > Math.Abs(JoystickInput.x)))
        {
            isRightButtonPress = false;
            isLeftButtonPress = false;
        }
        else if ((JoystickInput.y < 0) && (Math.Abs(JoystickInput.y) > Math.Abs(JoystickInput.x)))
        {
            isRightButtonPress = false;
            isLeftButtonPress = false;
        }
        else
        {
            isRightButtonPress = false;
            isLeftButtonPress = false;
            Debug.Log("Press None");
        }
        
    }

    public void setControlSize()
    {
        float bottomSpace=0;
        // A null banner means no space is reserved, so every control sits 20 units above the
        // bottom.
        if (AdControl.control.bannerView != null)
        {
            bottomSpace = AdControl.control.bannerView.GetHeightInPixels();
        }
        // Rescales the banner's pixel height to units of a 1080-tall screen, then adds a 20-unit
        // margin. For example, a 150 px banner gives 170 on a 1080 px screen and 95 on a 2160 px
        // screen.
        float posY = bottomSpace * 1080f / Screen.height + 20f;

        Joystick.GetComponent<RectTransform>().pivot = new Vector2(0, 0);
        Joystick.GetComponent<RectTransform>().anchoredPosition = new Vector3(30, posY, 0);
        // Uses the same JoystickSize/10 scale as the pad and the jump button, so all three change
        // size together when JoystickSize changes.
        Joystick.GetComponent<RectTransform>().localScale = new Vector3((control.JoystickSize/10f), (control.JoystickSize / 10f), 1);
        Joystick.GetComponent<SingleJoystick>().reset();

        ControlPad.GetComponent<RectTransform>().pivot = new Vector2(0, 0);
        ControlPad.GetComponent<RectTransform>().anchoredPosition = new Vector3(30, posY, 0);
        ControlPad.GetComponent<RectTransform>().localScale = new Vector3((control.JoystickSize / 10f), (control.JoystickSize / 10f), 1);

        // Pivot (1,0) makes the button's bottom-right corner the reference point, so it sits 50
        // units in from its anchor and 20 units higher than the pads.
        JumpButton.GetComponent<RectTransform>().pivot = new Vector2(1, 0);
        JumpButton.GetComponent<RectTransform>().anchoredPosition = new Vector3(-50, posY+20, 0);
        JumpButton.GetComponent<RectTransform>().localScale = new Vector3((control.JoystickSize / 10f), (control.JoystickSize / 10f), 1);
    }

    /// <summary>
    /// Sets the same toggle states as setControlActive but leaves the visible control unchanged.
    /// </summary>
    public void setToggleOnOff()
    {
        if (Settings.control.IsJoystick)
        {
            JoystickToggle.isOn = true;
            ControlPadToggle.isOn = false;
        }
        else
        {
            JoystickToggle.isOn = false;
            ControlPadToggle.isOn = true;
        }
    }

    public void setSoundIcon()
    {
        if (IsSoundOn)
        {
            // Resources.Load finds the sprite by its name under a Resources folder. If no asset
            // matches, it returns null and the image is left with no sprite.
            SoundButton.GetComponent<Image>().sprite = Resources.Load<Sprite>("SoundOn");
        }
        else
        {
            SoundButton.GetComponent<Image>().sprite = Resources.Load<Sprite>("SoundOff");
        }
    }

    /// <summary>
    /// With a time scale of 0, Time.deltaTime and physics stop advancing, but Update still runs.
    /// The isPause field is not changed here.
    /// </summary>
    public void pauseGame()
    {
        Time.timeScale = 0;
    }

    public void resumeGame()
    {
        Time.timeScale = 1.0f;
    }

    public void soundOnOff()
    {
        // Turning sound back on restarts the level music through UserData rather than resuming
        // where MusicManager stopped.
        if (IsSoundOn)
        {
            IsSoundOn = false;
            MusicManager.instance.Stop();
        }
        else
        {
            IsSoundOn = true;
			UserData.instance.playLevelMusic();
        }
        setSoundIcon();
    }

    public void reload()
    {
        // Time.timeScale is global and stays the same across scene loads, so it is reset first;
        // otherwise a reload from a paused game would start the new scene frozen.
        Time.timeScale = 1;
        MusicManager.instance.Stop();
        SoundManager.instance.Stop();
        Destroy(GameObject.Find("CanvasController"));
		Destroy(GameObject.Find("UserData")); 
        SceneManager.LoadScene("Start");
    }
}
