using UnityEngine;

/// <summary>
/// Same as ControlPanel but tilts the other way and also marks its step finished.
/// </summary>
public class ControlPanel2 : MonoBehaviour
{
    [SerializeField] private int angle = 120; // threshold angle on the x-axis
    private int i;
    private bool isZPressed;
    private int pressTime;
    [SerializeField] private int reqPressTime;

    public bool isStepFinished { get; set; }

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

        // Checked with == every frame, so isStepFinished sets on the frame the sixth Z press
        // arrives and then stays true.
        if (pressTime == 6)
        {
            isStepFinished = true;
        }

        // Rotate the panel downwards until it reaches the threshold

        if (pressTime >= reqPressTime)
        {
            PerformRotation();
        }
    }


    private void PerformRotation()
    {
        if (isZPressed && i <= angle)
        {
            // Rotates opposite to ControlPanel, so the two panels open away from each other.
            transform.Rotate(Vector3.right * Time.deltaTime * 60); 
            i++;
        }
    }
}
