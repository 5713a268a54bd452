using UnityEngine;

/// <summary>
/// First hint arrow, visible from the start and hidden for good by the first E press.
/// </summary>
public class FirstArrow : MonoBehaviour
{
    [SerializeField] Vector3 movementVector = new Vector3(10f, 10f, 10f);
    [SerializeField] float period = 2f;
    private float movementFactor;
    private Vector3 startingPos;

    void Start()
    {
        startingPos = transform.position;
    }

    void Update()
    {
        // Calculate the new position
        if (period <= Mathf.Epsilon) { return; }
        float cycles = Time.time / period; // continually growing over time

        const float tau = Mathf.PI * 2; // about 6.28
        // Period 2 gives one full up and down bob every 2 seconds.
        float rawSinWave = Mathf.Sin(cycles * tau); // going from -1 to 1

        // Shifts the sine from -1..1 to 0..1, so the offset never goes below startingPos.
        movementFactor = rawSinWave / 2f + 0.5f; // this shifts and scales that tough to 0 to 1

        Vector3 offset = movementVector * movementFactor; // this gets a value between 1-0 for how far along the move we want to be
        transform.position = startingPos + offset; // move from the startingPosition, that amount that we like that's 1 to 0

        PerformOnOff();
    }

    private void PerformOnOff()
    {
        if (Input.GetKeyDown(KeyCode.E))
        {
            // Only the renderer is disabled; the arrow keeps bobbing unseen.
            gameObject.GetComponent<Renderer>().enabled = false;
        }
    }
}
