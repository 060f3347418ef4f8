using UnityEngine;

/// <summary>
/// Keeps resetting the shared time to 20 on every frame while this object is active.
/// </summary>
public class startScreenReset : MonoBehaviour
{
    float time = GlobalTime.globalTime;
    void Awake()
    {

    }

    // Update is called once per frame
    void Update()
    {
        time = 20f;
        GlobalTime.globalTime = time;
    }
}
