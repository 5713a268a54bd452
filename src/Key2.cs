/*
 * Hides the object until V is pressed reqPressTime times, then shows it and lifts it for a capped
 * number of frames; the second V press also hands the view from firstPersonCamera to mainCamera
 * one second later.
 */
using UnityEngine;

public class Key2 : MonoBehaviour
{
    private int pressTime;
    private int i; // To track the number of movement steps
    [SerializeField] private int reqPressTime;
    [SerializeField] float distance = 0.1411f;

    public Camera firstPersonCamera;
    public Camera mainCamera;

    void Start()
    {
        gameObject.GetComponent<Renderer>().enabled = false;
    }

    void Update()
    {
        if (Input.GetKeyDown(KeyCode.V))
        {
            pressTime++;
        }

        if (pressTime == 2)
        {
            // This runs on every frame while the count stays at 2, so another delayed switch is
            // scheduled each frame.
            Invoke("SwitchCamera", 1);
        }

        PerformOnOff();
    }

    private void PerformOnOff()
    {
        if (pressTime >= reqPressTime)
        {
            // The default 0.1411 gives a cap near 8.47, so i runs 0 to 8: nine upward steps.
            if (i <= distance * 60)
            {
                transform.Translate(Vector3.up * Time.deltaTime);
                i+=1;
            }
            gameObject.GetComponent<Renderer>().enabled = true;
        }
    }

    private void SwitchCamera()
    {
        firstPersonCamera.enabled = false;
        mainCamera.enabled = true;
    }
}
