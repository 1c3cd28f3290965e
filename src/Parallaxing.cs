using UnityEngine;

public class Parallaxing : MonoBehaviour
{
    public Transform[] backgrounds;     // Array of all back and foregrounds to be parallaxed
    /// <summary>
    /// Values set in the inspector are replaced in Start by scales derived from each layer's z.
    /// </summary>
    public float[] parallaxScales;      // Proportion of the camera's movement to move the backgrounds by
    /// <summary>
    /// smoothing * Time.deltaTime is the Lerp fraction, clamped to 1; at 60 fps, smoothing 60 or
    /// more snaps straight to the target.
    /// </summary>
    public float smoothing = 1f;        // How smooth the parallax should be (make sure to set it above 0)

    /// <summary>
    /// Awake needs a camera tagged as main in the scene.
    /// </summary>
    private Transform cam;              // Reference to the main camera's transform
    private Vector3 previousCamPos;     // Stores the positon of the camera in the previous frame

    // Use this for initialization
    void Awake()
    {
        // Set up the camera reference
        cam = Camera.main.transform;
    }

    // Use this for initialization
    void Start()
    {
        // A frame behind because we move objects in the update function
        previousCamPos = cam.position;

        // Default to 0 parallax scale for each background
        parallaxScales = new float[backgrounds.Length];

        // Set each background parallax scale to the background's z position distance to the camera
        for (int i = 0; i < backgrounds.Length; i++)
        {
            // Scale is the negated z. Example: z = -2 gives scale 2, so a camera step of +1 moves
            // the layer -2; z = 2 gives scale -2 and a +2 move.
            parallaxScales[i] = backgrounds[i].position.z * -1;
        }
    }

    // Update is called once per frame
    void Update()
    {
        // Go through all of the backgrounds
        for (int i = 0; i < backgrounds.Length; i++)
        {
            // Base parallax speed off of position diff (previous pos and new pos)
            float parallax = (previousCamPos.x - cam.position.x) * parallaxScales[i];
            // Set the target x of the specific background to it's current x + the parallax variable (can be negative or positive)
            float backgroundTargetX = backgrounds[i].position.x + parallax;
            // Create a new Vector3 from the target x
            Vector3 backgroundTargetPos = new Vector3(backgroundTargetX, backgrounds[i].position.y, backgrounds[i].position.z);
            // Fade between the current position and the target position, we use smoothing * Time.deltaTime to fix the 0.02s (FixedUpdate rate)
            backgrounds[i].position = Vector3.Lerp(backgrounds[i].position, backgroundTargetPos, smoothing * Time.deltaTime);
        }

        // Update the value of our previous camera pos
        previousCamPos = cam.position;
    }
}
