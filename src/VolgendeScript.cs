using UnityEngine;
using UnityEngine.SceneManagement;

public class VolgendeScript : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }
    public void Volgende()
    {
        // Loads the next scene in build order, so scenes must be ordered by level in the build
        // settings.
        SceneManager.LoadScene(SceneManager.GetActiveScene().buildIndex + 1);
    }
}
