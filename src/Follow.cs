/*
 * Each frame places this object at its assigned parent's x and y plus a horizontal offset; z is
 * always set to zero.
 */
using UnityEngine;

public class Follow : MonoBehaviour 
{
    private GameObject parent;
    private float offsetX;
    private Transform _transform;

    private void Awake()
    {
        _transform = GetComponent<Transform>();
    }

    private void Update()
    {
        if (parent != null)
        {
            _transform.position = new Vector3(parent.transform.position.x + offsetX, parent.transform.position.y);
        }
    }

    public void SetParent(GameObject par)
    {
        parent = par;

        // A new parent always resets the offset, so the follower sits exactly on the parent's x.
        offsetX = 0;
    }
}
