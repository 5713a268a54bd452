using UnityEngine;

/// <summary>
/// Bobbing arrow shown after the first switch is flipped, hidden after enough T presses.
/// </summary>
public class TableArrowsSwitch : MonoBehaviour
{
    public GameObject firstSwitch;
    private RotateSwitch rotateSwitch;


    [SerializeField] Vector3 movementVector = new Vector3(10f, 10f, 10f);
    [SerializeField] float period = 2f;
    private float movementFactor;
    private Vector3 startingPos;
    public bool isStepFinished { get; set; }
    private int pressTime;
    [SerializeField] private int reqPressTime;

    private void Awake()
    {
        // Cached in Awake; firstSwitch must hold a RotateSwitch or Update throws.
        rotateSwitch = firstSwitch.GetComponent<RotateSwitch>();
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
        // Period 2 gives one bob every 2 seconds.
        float rawSinWave = Mathf.Sin(cycles * tau); // going from -1 to 1

        movementFactor = rawSinWave / 2f + 0.5f; // this shifts and scales that tough to 0 to 1

        Vector3 offset = movementVector * movementFactor; // this gets a value between 1-0 for how far along the move we want to be
        transform.position = startingPos + offset; // move from the startingPosition, that amount that we like that's 1 to 0
        
        // RotateSwitch sets its flag on the first E press and never clears it, so this arrow stays
        // enabled until PerformOnOff hides it.
        if (rotateSwitch.isStepFinished)
        {
            gameObject.GetComponent<Renderer>().enabled = true;
        }

        if (Input.GetKeyDown(KeyCode.T))
        {
            pressTime++;
        }

        // Exact match on the tenth T press; the flag then stays true and lets SwitchArrows appear.
        if (pressTime == 10)
        {
            isStepFinished = true;
        }

        // Runs after the show check so the hide wins when both apply in the same frame.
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
