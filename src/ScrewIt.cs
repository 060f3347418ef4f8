/*
 * Runs a screwing minigame. Awake resets the shared GlobalTime to 20 and clears the win flag.
 * Holding the Spin action drives the screw and screwdriver animations. Update reads the legacy
 * stick axes and treats a full left, up, right, down sequence as one turn. Each turn adds 0.05 to
 * spin and lowers the moveable object by the new spin total. When spin reaches 0.6, input stops
 * and the win sequence runs, loading the next scene after 80 frames.
 */
using UnityEngine.SceneManagement;
using UnityEngine;
using UnityEngine.InputSystem;

public class ScrewIt : MonoBehaviour
{
    private PlayerControls controls;
    private float spin;
    private bool down;
    private bool left;
    private bool up;
    private bool right;
    private bool rotate;

    public Animator screw;
    public Animator driver;
    public GameObject success;
    int timer;
    public GameObject moveable;
    private bool isInputEnabled = true;

    private void Awake()
    {
        GlobalTime.globalTime = 20f;
        InGameUI.win = false;
        controls = new PlayerControls();

        controls.Gameplay.Spin.performed += ctx => rotate = true;
        controls.Gameplay.Spin.canceled += ctx => rotate = false;
    }
    private void OnEnable()
    {
        controls.Gameplay.Enable();
    }
    private void OnDisable()
    {
        controls.Gameplay.Disable();
    }
    // Update is called once per frame
    void Update()
    {
        if (isInputEnabled)
        {
            float horizontalInput = Input.GetAxis("Horizontal");
            float verticalInput = Input.GetAxis("Vertical");

            screw.SetBool("screw", rotate);
            driver.SetBool("driver", rotate);

            // Each direction latches only after the one before it, using a 0.8 deflection
            // threshold. Left can start a new turn only while the other three flags are clear. Up
            // needs left, right needs up, and down needs right.
            if (horizontalInput <= -0.8 && down == false && right == false && up == false)
            {
                left = true;
            }
            if (horizontalInput >= 0.8 && up == true)
            {
                right = true;
            }
            if (verticalInput >= 0.8 && left == true)
            {
                up = true;
            }
            if (verticalInput <= -0.8 && right == true)
            {
                down = true;
            }

            if (down && up && left && right)
            {
                spin += 0.05f;
                down = false; up = false; left = false; right = false;
                // The move distance is the running total rather than a fixed step, so the first
                // turn moves 0.05, the second 0.10, and so on. About 12 turns reach the win
                // threshold.
                moveable.transform.Translate(0f, -spin, 0f);
            }
        }

        if (spin >= 0.6f) 
        {
            Debug.Log("win");
            InGameUI.win = true;
            isInputEnabled = false;

            //new winstates
            success.SetActive(true);

            if (timer < 80)
            {
                timer++;
            }
            else
            {
                SceneManager.LoadScene(SceneManager.GetActiveScene().buildIndex + 1);
            }
        }
    }
}
