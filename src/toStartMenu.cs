/*
 * Waits 180 Update frames before showing the A prompt and accepting StartA. Until then, a press
 * only logs a message. Once accepted, a press resets GlobalTime to 20 and loads scene 0.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.InputSystem;

public class toStartMenu : MonoBehaviour
{
    private PlayerControls controls;
    public GameObject aButton;
    int timer;
    bool canPress;

    private void Awake()
    {
        controls = new PlayerControls();
        controls.Gameplay.StartA.performed += ctx => ToStart();
    }

    private void Update()
    {
        if(timer < 180)
        {
            timer++;
        }
        else
        {
            aButton.SetActive(true);
            // Once set, canPress stays true, and the else branch reactivates the prompt on every
            // later frame.
            canPress = true;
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
    void ToStart()
    {
        Debug.Log("pressed A");
        if(canPress)
        {
            GlobalTime.globalTime = 20f;
            SceneManager.LoadScene(0);
        }
    }
}
