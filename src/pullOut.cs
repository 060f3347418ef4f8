/*
 * Runs a pulling minigame. Each StartA press, while input is enabled, counts one pull and raises
 * the flower by 0.1. When the count reaches maxPull, input is disabled, the success object is
 * activated and the next scene in build order loads in that same frame. With the default of 20
 * pulls, the flower rises 2 units. Update also blinks the press prompt on a short cycle.
 */
using UnityEngine;
using UnityEngine.InputSystem;
using UnityEngine.SceneManagement;


public class pullOut : MonoBehaviour
{
    private PlayerControls controls;
    public GameObject flower;
    public int maxPull = 20;
    private int pull = 0;
    private bool isInputEnabled = true;
    public GameObject success;
    public GameObject pressBtn;
    int timer;
    double pressflash = 0;

    private void Awake()
    {
        InGameUI.win = false;
        controls = new PlayerControls();
        controls.Gameplay.StartA.performed += ctx => Pull();
    }
    // Update is called once per frame
    void Update()
    {
        if (pull >= maxPull)
        {
            isInputEnabled = false;
            success.SetActive(true); 
            SceneManager.LoadScene(SceneManager.GetActiveScene().buildIndex + 1);
        }
        // 122-frame cycle: the press prompt is visible for 61 frames and hidden for 61, the last
        // of them the reset frame.
        if(pressflash <= 60)
        {
            pressBtn.SetActive(true);
            pressflash += 1;
        }
        else if(pressflash >= 61 && pressflash <= 120)
        {
            pressflash += 1;
            pressBtn.SetActive(false);
        }
        else
        {
            pressflash = 0;
        }
    }

    private void OnEnable()
    {
        controls.Gameplay.Enable();
    }
    private void OnDisable()
    {
        controls.Gameplay.Disable();
    }

    void Pull()
    {
        if (isInputEnabled)
        {
            pull++;
            flower.transform.Translate(0f, 0.1f, 0f);
        }
    }
}
