/*
 * Moves the object along x at scrollSpeed units per game-clock second. Once it passes distance
 * beyond its starting x in the direction of travel, it is mirrored to the opposite side, so it
 * keeps wrapping. The direction is taken from the sign of scrollSpeed once, in Start.
 */
using UnityEngine;

public class ScrollingObject : MonoBehaviour
{
    public float scrollSpeed = 1.0f;
    public float distance = 4.0f;

    private float startPos;

    private float direction;
    private Transform _transform;

    private void Start()
    {
        _transform = GetComponent<Transform>();
        startPos = transform.position.x;
        // Mathf.Sign returns 1 for zero, so a zero speed takes the positive case and never moves
        // or wraps.
        direction = Mathf.Sign(scrollSpeed);
    }

    private void Update()
    {
        if (!Game.Clock.isPaused)
        {
            _transform.position = new Vector3(_transform.position.x + scrollSpeed * Game.Clock.deltaTime, _transform.position.y, _transform.position.z);

            switch ((int)direction)
            {
                //checkand flip positive x
                case 1:
                    // Crossing the limit mirrors x around startPos. For example, startPos 0,
                    // distance 4, speed 1: passing x 4 jumps to about -4.
                    if (_transform.position.x > startPos + distance * Mathf.Sign(scrollSpeed))
                    {
                        _transform.position = new Vector3(startPos * 2.0f - _transform.position.x, _transform.position.y, _transform.position.z);
                    }
                    break;

                //check and flip negative x
                case -1:
                    // This mirrors the positive case. With startPos 0, distance 4 and speed -1,
                    // passing x -4 jumps the object to about 4.
                    if (_transform.position.x < startPos + distance * Mathf.Sign(scrollSpeed))
                    {
                        _transform.position = new Vector3(startPos * 2.0f - _transform.position.x, _transform.position.y, _transform.position.z);
                    }
                    break;
            }
        }
    }
}
