using UnityEngine;

/// <summary>
/// Tilts the panel once the Z press count reaches reqPressTime.
/// </summary>
public class ControlPanel : MonoBehaviour
{
    [SerializeField] private int angle = 120; // threshold angle on the x-axis
    private int i;
    private bool isZPressed;
    private int pressTime;
    [SerializeField] private int reqPressTime;

    void Start()
    {
    }

    void Update()
    {
        // Check if the Z key is pressed
        if (Input.GetKeyDown(KeyCode.Z))
        {
            isZPressed = true;
        }

        if (Input.GetKeyDown(KeyCode.Z))
        {
            pressTime++;
        }
        // Rotate the panel downwards until it reaches the threshold

        if (pressTime >= reqPressTime)
        {
            PerformRotation();
        }
    }


    private void PerformRotation()
    {
        // i counts frames, so 120 caps the frames, not degrees; at 60 degrees per second and 60
        // fps that is about 121 degrees.
        if (isZPressed && i <= angle)
        {
            transform.Rotate(Vector3.left * Time.deltaTime * 60); 
            i++;
        }
    }
}
