using UnityEngine;

/// <summary>
/// Switch that flips up or down on each E press, rotating a fixed number of frames.
/// </summary>
public class RotateSwitch : MonoBehaviour
{
    [SerializeField] private int angle = 90; // threshold angle on the x-axis
    private int i; // To track the number of rotations
    private bool isEPressed;
    public bool isStepFinished { get; set; }
    private bool isRotationUp = true;

    void Start()
    {
    }

    void Update()
    {
        // Check if the E key is pressed
        if (Input.GetKeyDown(KeyCode.E))
        {
            i = isEPressed ? angle + 1 - i : 0; // A press mid-turn turns back only the steps taken
            isEPressed = true;
            isStepFinished = true;
            // Starts true and flips before moving, so the first press rotates right.
            isRotationUp = !isRotationUp; // Toggle the flag everytime "E" key is pressed
        }

        PerformRotation();


        
    }
    private void PerformRotation()
    {
        if (isEPressed && i <= angle && isRotationUp)
        {
            transform.Rotate(Vector3.left * Time.deltaTime * 60); 
            i++;
        } else if (isEPressed && i <= angle && !isRotationUp) {
            transform.Rotate(Vector3.right * Time.deltaTime * 60); 
            i++;
        } else {
            isEPressed = false;
            i = 0;
        }
    }
}
