/*
 * Computes numPositions points evenly spaced on a circle of the given radius around this object,
 * starting at rotation degrees. It recomputes them every frame in edit and play mode and draws
 * them as small green gizmo spheres.
 */
using UnityEngine;

[ExecuteInEditMode]
public class CirclePositions : MonoBehaviour
{

    public int numPositions;
    public float radius;
    public float rotation;
    [HideInInspector]
    public Vector3[] positions;

    private float stepAmount;

    void Awake()
    {
        SetPositions();
    }

    void Update()
    {
        SetPositions();
    }

    public void SetPositions()
    {
        // Reallocated only when the count changes. Otherwise the same array is refilled in place.
        if (positions == null || positions.Length != numPositions)
        {
            positions = new Vector3[numPositions];
        }
        // With 4 positions and rotation 0 the steps are 0, 90, 180 and 270 degrees, giving points
        // to the right of, above, left of and below the center.
        stepAmount = 360f / numPositions;

        for (int i = 0; i < positions.Length; i++)
        {
            float step = stepAmount * i;

            float x = transform.position.x + radius * Mathf.Cos((step + rotation) * Mathf.PI / 180);
            float y = transform.position.y + radius * Mathf.Sin((step + rotation) * Mathf.PI / 180);

            // z is always 0, whatever this object's z is.
            positions[i] = new Vector3(x, y);

        }
    }



    void OnDrawGizmos()
    {
        for (int i = 0; i < positions.Length; i++)
        {
            Utils.DrawWireSphere(positions[i], 0.1f, Color.green);
        }
    }
}
