using UnityEngine;
using UnityEngine.SceneManagement;

public class OpnieuwScript : MonoBehaviour
{
    
    private int vorigePunten = PointsScript.punten;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    /// <summary>
    /// Restarts the current scene with a score that depends on the level.
    /// </summary>
    public void ResetGame()
    {
        PointsScript.punten = 0;
        if (SceneManager.GetActiveScene().buildIndex == 1)
        {
            // Scene 1 restarts with 70 points instead of 0.
            PointsScript.punten = 70;
        }
        SceneManager.LoadScene(SceneManager.GetActiveScene().buildIndex);
    }
}
