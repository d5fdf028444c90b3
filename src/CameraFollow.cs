/*
 * Moves the camera on x only, to its starting x plus the target's x times lag. With lag 0.1, a
 * start at 0 and a target at x 20, the camera sits at 2. It can also shake the main camera through
 * iTween, and it draws a red box the size of the main camera's orthographic view.
 */
using UnityEngine;
using System.Collections;

public class CameraFollow : MonoBehaviour
{

    [System.NonSerialized]
    private GameObject target;
    [System.NonSerialized]
    private Transform tarPos;
    [System.NonSerialized]
    private Vector3 origPos;

    [System.NonSerialized]
    public float lag = 0.1f;

    [System.NonSerialized]
    public bool showCamBounds = true;

    [System.NonSerialized]
    private Transform _transform;

    // Use this for initialization
    void Start()
    {
        _transform = GetComponent<Transform>();
        origPos = _transform.position;
    }

    // Update is called once per frame
    void Update()
    {
        if (target != null)
        {
            // The target's position is scaled rather than approached over time, so the offset
            // grows with the target's absolute x.
            float x = origPos.x + tarPos.position.x * lag;
            _transform.position = new Vector3(x, transform.position.y, transform.position.z);
        }
    }

    public void SetTarget(GameObject tar)
    {
        target = tar;
        // Update does nothing until this is called. tar must not be null.
        tarPos = tar.GetComponent<Transform>();
    }

    public void CameraShake(float amount, float duration)
    {
        StartCoroutine(CamShake(amount, duration));
    }

    private IEnumerator CamShake(float amount, float duration)
    {
        // The shake lasts 0.03 times duration, while the wait lasts the full duration. With
        // duration 10 the shake runs 0.3 seconds and the reset comes after 10.
        iTween.ShakePosition(Camera.main.gameObject, new Vector3(0.04f * amount, 0.02f * amount, 0.06f * amount), 0.03f * duration);
        yield return new WaitForSeconds(duration);
        // Snaps back to the starting position, x included. With a target set, the next Update
        // recomputes x.
        _transform.position = origPos;
    }


    private void OnDrawGizmos()
    {
        if (showCamBounds)
        {
            Gizmos.color = Color.red;
            float camHeight = Camera.main.orthographicSize * 2;
            float camWidth = camHeight * Camera.main.aspect;
            Gizmos.DrawWireCube(transform.position, new Vector3(camWidth, camHeight, 0));
        }
    }
}
