using UnityEngine.InputSystem;

/// <summary>
/// The project's input actions, written by hand: the Gameplay map with its four actions.
/// </summary>
public class PlayerControls
{
    public GameplayActions Gameplay = new GameplayActions();

    /// <summary>
    /// The Gameplay map: its actions are enabled and disabled together.
    /// </summary>
    public class GameplayActions
    {
        public InputAction StartA = new InputAction("StartA");
        public InputAction Spin = new InputAction("Spin");
        public InputAction Rbumper = new InputAction("Rbumper");
        public InputAction Lbumper = new InputAction("Lbumper");

        public void Enable()
        {
            StartA.Enable(); Spin.Enable(); Rbumper.Enable(); Lbumper.Enable();
        }
        public void Disable()
        {
            StartA.Disable(); Spin.Disable(); Rbumper.Disable(); Lbumper.Disable();
        }
    }
}
