using UnityEngine;

/// <summary>
/// Spins continuously while the game clock is not paused.
/// </summary>
public class RotateMesh : MonoBehaviour
{
    private Transform _transform;

    public Vector3 rotateSpeeds;
    public Vector3 variance;

    private Vector3 newSpeed;
    private Vector3 baseRot;

    private void Awake()
    {
        _transform = GetComponent<Transform>();
        baseRot = _transform.localRotation.eulerAngles;
    }

    private void Start()
    {
        newSpeed = new Vector3(Random.Range(rotateSpeeds.x - variance.x, rotateSpeeds.x + variance.x),
            Random.Range(rotateSpeeds.y - variance.y, rotateSpeeds.y + variance.y),
            Random.Range(rotateSpeeds.z - variance.z, rotateSpeeds.z + variance.z));
    }

    private void Update()
    {
        if (!Game.Clock.isPaused)
        {
            // Speeds (rotateSpeeds, varied by up to variance in Start) are degrees per second
            // around local axes. For example, y set to 90 with no variance gives a quarter turn
            // each second.
            _transform.Rotate(new Vector3(newSpeed.x * Game.Clock.deltaTime, newSpeed.y * Game.Clock.deltaTime, newSpeed.z * Game.Clock.deltaTime));
        }
    }
}
