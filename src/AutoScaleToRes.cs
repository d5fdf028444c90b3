/*
 * Sets this object's local scale uniformly to GameDetails.GetAutoScale() at Start, either at once
 * or, with ShouldDelay, after the first frame has finished.
 */
using UnityEngine;
using System.Collections;

public class AutoScaleToRes : MonoBehaviour
{
    public bool ShouldDelay = false;
    
    void Start()
    {
        if (enabled == true && transform != null)
        {
            if (ShouldDelay == true)
            {
                // Defers the read to the end of the frame, so any change to the scale value made
                // later in that frame is picked up.
                StartCoroutine(delay());
            }
            else
            {
                transform.localScale = new Vector3(GameDetails.GetAutoScale(),
                                               GameDetails.GetAutoScale(),
                                               GameDetails.GetAutoScale());
            }
        }
    }

    IEnumerator delay()
    {
        yield return new WaitForEndOfFrame();
        transform.localScale = new Vector3(GameDetails.GetAutoScale(),
                                               GameDetails.GetAutoScale(),
                                               GameDetails.GetAutoScale());
    }
}
