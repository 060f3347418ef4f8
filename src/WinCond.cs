using UnityEngine;

/// <summary>
/// Component with no behaviour; adding it to an object does nothing.
/// </summary>
public class WinCond : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
