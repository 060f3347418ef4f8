/*
 * Runs a sawing minigame in which the right and left bumpers must be pressed in turn. Each
 * accepted press counts one stroke, switches the saw animator between its two stroke states and
 * moves the handsaw down by 0.05. Update compares the stroke count with sawGoal and starts the win
 * sequence when it is reached. Update also blinks the RB and LB prompts in opposite phase.
 */
using UnityEngine;
using UnityEngine.InputSystem;
using UnityEngine.SceneManagement;

public class Sawit : MonoBehaviour
{
    private PlayerControls controls;
    public GameObject handsaw;
    public Animator saw;
    public Animator log;
    public float sawGoal;
    private int sawing;

    //new winstates
    private int timer;
    public GameObject success;

    //for timer
    bool runTimer = true;
    float time = GlobalTime.globalTime;

    //input flashes
    public GameObject rbON;
    public GameObject lbON;
    /// <summary>
    /// Both flags start true, so the first stroke may use either bumper. After that, a press is
    /// accepted only if the other bumper made the previous stroke. For example, RB clears sawL, so
    /// pressing RB again does nothing until LB sets it back.
    /// </summary>
    bool sawL = true;
    bool sawR = true;
    double rbflash = 0f;
    double lbflash = 0f;


    private void Awake()
    {
        InGameUI.win = false;
        controls = new PlayerControls();
        controls.Gameplay.Rbumper.performed += ctx => Rsaw();
        controls.Gameplay.Lbumper.performed += ctx => Lsaw();
    }
    private void OnEnable()
    {
        controls.Gameplay.Enable();
    }
    private void OnDisable()
    {
        controls.Gameplay.Disable();
    }
    void Update()
    {
        if(runTimer)
        {
            Debug.Log(time);
        }

        if (sawing >= sawGoal) 
        {
            log.SetBool("Win_anim", true);
            InGameUI.win = true;

            //new winstates
            success.SetActive(true);

            // On each frame after the goal is met, the timer counts up from 0 to 80, and then the
            // next scene in build order loads. If sawGoal is 10, the handsaw has dropped 0.5 by
            // this point.
            if (timer < 80) 
            {
                timer++;
            }
            else
            {
                SceneManager.LoadScene(SceneManager.GetActiveScene().buildIndex + 1);
            }
        }

        // 242-frame cycle: RB prompt shown while rbflash is 0..120 and hidden while it is 121..240;
        // the reset frame keeps it hidden, so it is shown for 121 frames and hidden for 121.
        if(rbflash <= 120)
        {
            rbON.SetActive(true);
            rbflash += 1;
        }
        else if(rbflash >= 121 && rbflash <= 240)
        {
            rbflash += 1;
            rbON.SetActive(false);
        }
        else
        {
            rbflash = 0;
        }

        // This uses the same counter as RB but with the states inverted, so LB is hidden while RB
        // is shown. On the reset frame LB keeps its shown state.
        if(lbflash <= 120)
        {
            lbON.SetActive(false);
            lbflash += 1;
        }
        else if(lbflash >= 121 && lbflash <= 240)
        {
            lbflash += 1;
            lbON.SetActive(true);
        }
        else
        {
            lbflash = 0;
        }
    }
    void Rsaw()
    {
        if(sawL)
        {
            sawL = false;
            sawR = true;

            sawing++;
            saw.SetBool("saw_R_anim", sawR);
            saw.SetBool("saw_L_anim", sawL);
            handsaw.transform.Translate(0f, -0.05f, 0f);
        }
    }
    void Lsaw()
    {
        if (sawR)
        {
            sawL = true;
            sawR = false;
            sawing++;
            saw.SetBool("saw_R_anim", sawR);
            saw.SetBool("saw_L_anim", sawL);
            handsaw.transform.Translate(0f, -0.05f, 0f);
        }
    }
}
