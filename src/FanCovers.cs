/*
 * Hides the object until X is pressed reqPressTime times, then keeps it shown and moves it along
 * its local forward axis for a capped number of frames.
 */
using UnityEngine;

public class FanCovers : MonoBehaviour
{
    private int pressTime;
    private int i; // To track the number of movement steps
    [SerializeField] private int reqPressTime;
    [SerializeField] float distance = 2f;

    void Start()
    {
        gameObject.GetComponent<Renderer>().enabled = false;
    }

    void Update()
    {
        if (Input.GetKeyDown(KeyCode.X))
        {
            pressTime++;
        }

        PerformOnOff();
    }

    private void PerformOnOff()
    {
        if (pressTime >= reqPressTime)
        {
            // The default distance of 2 gives a cap of 120, so i runs 0 to 120 for 121 steps of
            // deltaTime each.
            if (i <= distance * 60)
            {
                transform.Translate(Vector3.forward * Time.deltaTime);
                i+=1;
            }
            gameObject.GetComponent<Renderer>().enabled = true;
        }
    }
}
