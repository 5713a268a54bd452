/*
 * Hides the object until C is pressed reqPressTime times, then keeps it shown and moves it along
 * its local back axis for a capped number of frames.
 */
using UnityEngine;

public class Lockpick : MonoBehaviour
{
    private int pressTime;
    private int i; // To track the number of movement steps
    [SerializeField] private int reqPressTime;
    [SerializeField] float distance = 0.75f;

    void Start()
    {
        gameObject.GetComponent<Renderer>().enabled = false;
    }

    void Update()
    {
        if (Input.GetKeyDown(KeyCode.C))
        {
            pressTime++;
        }

        PerformOnOff();
    }

    private void PerformOnOff()
    {
        if (pressTime >= reqPressTime)
        {
            // The default 0.75 gives a cap of 45, so i runs 0 to 45 for 46 steps of deltaTime
            // each.
            if (i <= distance * 60)
            {
                transform.Translate(Vector3.back * Time.deltaTime);
                i+=1;
            }
            gameObject.GetComponent<Renderer>().enabled = true;
        }
    }
}
