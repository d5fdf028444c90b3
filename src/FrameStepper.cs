/*
 * Debug frame stepping. S toggles freezing time through Time.timeScale 0, and N unfreezes time for
 * a single frame before it freezes again.
 */
using UnityEngine;

public class FrameStepper : MonoBehaviour
{
    private bool IsOn;
    private bool IsStepping;

    public void Toggle ()
    {
        IsOn = !IsOn;
    }

    public void Step ()
    {
        IsStepping = true;
    }

    void Update ()
    {
        if (Input.GetKeyDown (KeyCode.S))
        {
            Toggle ();
        }
        else if (Input.GetKeyDown (KeyCode.N))
        {
            Step ();
        }

        if (IsStepping)
        {
            Time.timeScale = 1;
            IsStepping = false;
        }
        else
        {
            Time.timeScale = (IsOn) ? 0 : 1;
        }
    }
}
