/*
 * First-person controls. Tab toggles a look mode that locks and hides the cursor, turns the body
 * with horizontal mouse movement and colours bewegingTekst green; an active Takenlijst forces that
 * mode off and frees the cursor. FixedUpdate drives the Rigidbody from the movement axes, and
 * LateUpdate pitches the head after the frame's other updates.
 */
using UnityEngine;
using TMPro;

public class PlayerController : MonoBehaviour
{
    [SerializeField]
    private GameObject Takenlijst;
    [SerializeField]
    private TextMeshProUGUI bewegingTekst;
    Color colorGreen;
    Color colorRed;

    // References
    [Header("References")]
    public Rigidbody rb;
    public Transform head;

    // Configurations
    [Header("Configurations")]
    public float walkSpeed;
    public float runSpeed;
    public bool rotating;

    void Start()
    {
        ColorUtility.TryParseHtmlString("#147D0D", out colorGreen);
        ColorUtility.TryParseHtmlString("#FF0604", out colorRed);
        Cursor.lockState = CursorLockMode.Locked;
    }

    void Update()
    {
        if (Input.GetKeyDown(KeyCode.Tab))
            rotating = !rotating;
        if (Takenlijst.activeSelf)
            rotating = false;
        if (rotating)
        {

            Cursor.lockState = CursorLockMode.Locked;
            Cursor.visible = false;
            bewegingTekst.color = colorGreen;

            // Movement
            transform.Rotate(Vector3.up * Input.GetAxis("Mouse X") * 2f); //bepaal hoe hoog muisbeweging invloed heeft op camerabeweging
        }
        else
        {
            Cursor.lockState = CursorLockMode.None;
            Cursor.visible = true;
            bewegingTekst.color = colorRed;
        }
    }

    void FixedUpdate()
    {
        // Horizontal Move
        Vector3 velocity = Vector3.up * rb.velocity.y;
        float speed = Input.GetKey(KeyCode.LeftShift) ? runSpeed : walkSpeed;

        velocity.x = Input.GetAxis("Horizontal") * speed;
        velocity.z = Input.GetAxis("Vertical") * speed;
        // Horizontal speed is set directly while the current vertical velocity is kept. The vector
        // is turned into the body's local frame, so movement follows its facing.
        rb.velocity = transform.TransformDirection(velocity);
    }

    void LateUpdate()
    {

        // Head Rotation
        if (rotating)
        {
            // Head Rotation
            Vector3 rotation = head.eulerAngles;
            rotation.x -= Input.GetAxis("Mouse Y") * 2f; //vertikale beweging muis bepalen, iets lager invloed dan horizontaal
            rotation.x = RestrictAngle(rotation.x, -85, 85); //staat niet voorbij grondniveau en dergelijke
            head.eulerAngles = rotation;
        }
    }
    /// <summary>
    /// eulerAngles reports 0..360, so angles are first shifted into -180..180 before clamping. For
    /// example, 350 becomes -10 and passes, while 270 becomes -90 and is clamped to -85.
    /// </summary>
    public static float RestrictAngle(float angle, float angleMin, float angleMax)
    {
        //corrigeert indien 0-grens wordt overschreden
        if (angle > 180)
            angle -= 360;

        else if (angle < -180)
            angle += 360;

        if (angle > angleMax)
            angle = angleMax;

        if (angle < angleMin)
            angle = angleMin;

        return angle;
    }
}
