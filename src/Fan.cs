using UnityEngine;

/// <summary>
/// Spins the fan while it is on; E toggles it, and F11 saves a numbered screenshot.
/// </summary>
public class Fan : MonoBehaviour
{
    [SerializeField] private float fanSpeed;  // The speed at which the fan rotates
    [SerializeField] private int pictureNumber;
    [SerializeField] private bool isFanRotating = true; // Flag to track whether the fan is rotating

    void Start()
    {
    }

    void Update()
    {
        if (Input.GetKeyDown(KeyCode.E))
        {
            isFanRotating = !isFanRotating; // Toggle the fan's rotation on or off
        }

        // Rotate the fan on the Z axis
        if (isFanRotating)
        {
            // Scaling by deltaTime makes fanSpeed degrees per second, independent of frame rate.
            transform.Rotate(Vector3.forward * Time.deltaTime * fanSpeed);
        }

        SaveScreenshot();
    }

    private void SaveScreenshot()
    {
        if (Input.GetKeyDown(KeyCode.F11))
        {
            ScreenCapture.CaptureScreenshot("picture" + pictureNumber + ".png");
            // Incremented after each capture so the next screenshot gets a new file name instead
            // of overwriting.
            pictureNumber = pictureNumber + 1;
        }
    }
}
