using UnityEngine;

/// <summary>
/// Bobbing arrow shown once ControlPanel2 reports its step finished, hidden after enough X presses.
/// </summary>
public class FanArrows : MonoBehaviour
{
    public GameObject controlPanel;
    private ControlPanel2 controlPanel2Switch;


    [SerializeField] Vector3 movementVector = new Vector3(0f, 0f, 0f);
    [SerializeField] float period = 1.5f;
    private float movementFactor;
    private Vector3 startingPos;
    private int pressTime;
    [SerializeField] private int reqPressTime;

    private void Awake()
    {
        // Done in Awake so the reference exists before any Update; controlPanel must hold a
        // ControlPanel2.
        controlPanel2Switch = controlPanel.GetComponent<ControlPanel2>();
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
        // One full sine cycle each period seconds; with period 1.5 the arrow returns to start
        // every 1.5 seconds.
        float rawSinWave = Mathf.Sin(cycles * tau); // going from -1 to 1

        // Maps -1..1 to 0..1, so the arrow travels between startingPos and startingPos plus
        // movementVector.
        movementFactor = rawSinWave / 2f + 0.5f; // this shifts and scales that tough to 0 to 1

        Vector3 offset = movementVector * movementFactor; // this gets a value between 1-0 for how far along the move we want to be
        transform.position = startingPos + offset; // move from the startingPosition, that amount that we like that's 1 to 0
        
        if (controlPanel2Switch.isStepFinished)
        {
            gameObject.GetComponent<Renderer>().enabled = true;
        }

        if (Input.GetKeyDown(KeyCode.X))
        {
            pressTime++;
        }

        // Runs after the show check, so on a frame where both apply the arrow ends hidden.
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
