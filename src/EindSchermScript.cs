using UnityEngine;

/// <summary>
/// End-screen button that quits the application.
/// </summary>
public class EindSchermScript : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    public void Exit()
    {
        // Has no effect in the Unity editor; it only closes a built player.
        Application.Quit();
    }
}
