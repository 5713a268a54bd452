/*
 * Hides the object until T is pressed reqPressTime times, then keeps it shown and lifts it along
 * its local up axis for a capped number of frames.
 */
using UnityEngine;

public class TableSwitch : MonoBehaviour
{
    private int pressTime;
    private int i; // To track the number of movement steps
    [SerializeField] private int reqPressTime;
    [SerializeField] float distance = 0.6f;

    void Start()
    {
        gameObject.GetComponent<Renderer>().enabled = false;
    }

    void Update()
    {
        if (Input.GetKeyDown(KeyCode.T))
        {
            pressTime++;
        }

        PerformOnOff();
    }

    private void PerformOnOff()
    {
        if (pressTime >= reqPressTime)
        {
            // The default 0.6 gives a cap of about 36, so the lift lasts roughly 37 frames of
            // deltaTime-sized steps.
            if (i <= distance * 60)
            {
                transform.Translate(Vector3.up * Time.deltaTime);
                i+=1;
            }
            gameObject.GetComponent<Renderer>().enabled = true;
        }
    }
}
