using UnityEngine;

/// <summary>
/// Bobbing arrow shown once TableArrowsSwitch finishes its step, hidden after enough Z presses.
/// </summary>
public class SwitchArrows : MonoBehaviour
{
    public GameObject tableArrows;
    private TableArrowsSwitch tableArrowsSwitch;


    [SerializeField] Vector3 movementVector = new Vector3(10f, 10f, 10f);
    [SerializeField] float period = 2f;
    private float movementFactor;
    private Vector3 startingPos;
    private int pressTime;
    [SerializeField] private int reqPressTime;

    private void Awake()
    {
        // Resolved in Awake so Update can read it; tableArrows must hold a TableArrowsSwitch.
        tableArrowsSwitch = tableArrows.GetComponent<TableArrowsSwitch>();
    }

    void Start()
    {
        startingPos = transform.position;
        gameObject.GetComponent<Renderer>().enabled = false;
    }

    void Update()
    {
        // Calculate the new position
        if (period <= Mathf.Epsilon) { return; }
        float cycles = Time.time / period; // continually growing over time

        const float tau = Mathf.PI * 2; // about 6.28
        // Full bob each period seconds; with period 2 the peak offset comes at 0.5 seconds.
        float rawSinWave = Mathf.Sin(cycles * tau); // going from -1 to 1

        // Example: sine 0 gives factor 0.5, halfway along movementVector.
        movementFactor = rawSinWave / 2f + 0.5f; // this shifts and scales that tough to 0 to 1

        Vector3 offset = movementVector * movementFactor; // this gets a value between 1-0 for how far along the move we want to be
        transform.position = startingPos + offset; // move from the startingPosition, that amount that we like that's 1 to 0
        
        // Only ever enables; hiding is left to PerformOnOff after the show check.
        if (tableArrowsSwitch.isStepFinished)
        {
            gameObject.GetComponent<Renderer>().enabled = true;
        }

        if (Input.GetKeyDown(KeyCode.Z))
        {
            pressTime++;
        }

        // Runs last, so once Z presses reach reqPressTime the arrow stays hidden even while its
        // step flag is set.
        PerformOnOff();

    }


    private void PerformOnOff()
    {
        if (pressTime >= reqPressTime)
        {
            gameObject.GetComponent<Renderer>().enabled = false;
        }
    }
}
