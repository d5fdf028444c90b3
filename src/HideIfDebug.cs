/*
 * On enable, deactivates itself unless GameDetails.isDebug is true.
 */
using UnityEngine;

public class HideIfDebug : MonoBehaviour
{
    void OnEnable ()
    {
        gameObject.SetActive (GameDetails.isDebug);
    }
}
