/*
 * Loads the next scene in build order when the StartA action fires. PlayGame is public, so it can
 * also be called directly.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.InputSystem;

public class StartScreen : MonoBehaviour
{
    private PlayerControls controls; 
    private void Awake()
    {
        controls = new PlayerControls();
        controls.Gameplay.StartA.performed += ctx => PlayGame();
    }
    private void OnEnable()
    {
        controls.Gameplay.Enable();  
    }
    private void OnDisable()
    {
        controls.Gameplay.Disable();
    }

    public void PlayGame()
    {
        SceneManager.LoadScene(SceneManager.GetActiveScene().buildIndex + 1);
    }

}
