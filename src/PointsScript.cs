using UnityEngine;
using TMPro;

public class PointsScript : MonoBehaviour
{
    [SerializeField] private TextMeshProUGUI tijdTekst;
    [SerializeField] private TextMeshProUGUI pointsText;
    /// <summary>
    /// Static, so the score is shared by every instance and other scripts can change it without
    /// holding a reference.
    /// </summary>
    public static int punten;
    float elapsedTime;

    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        elapsedTime = elapsedTime + Time.deltaTime;

        // The clock comes from elapsedTime, so it starts at 00:00 whenever the scene is loaded.
        int minutes = Mathf.FloorToInt(elapsedTime / 60);
        int seconds = Mathf.FloorToInt(elapsedTime % 60);

        // The format string uses only the first two arguments, so punten is not shown here.
        tijdTekst.text = string.Format("{0:00}:{1:00}" + System.Environment.NewLine, minutes, seconds, punten);
        pointsText.text = punten.ToString();
    }

   
}
