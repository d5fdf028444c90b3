/*
 * Sets the sprite's sorting order from world y so that lower objects draw in front, and also runs
 * in edit mode.
 */
using UnityEngine;

[ExecuteInEditMode]
public class SortOnLayer : MonoBehaviour
{
    public float offSetY;
	public bool useParentTransform;
    private SpriteRenderer _renderer;
    private Transform _transform;

    private void Awake()
    {
        _renderer = GetComponent<SpriteRenderer>();
        _transform = GetComponent<Transform>();

        if (useParentTransform && _transform.parent != null) {
			_transform = transform.parent;
		}

        Update();
    }

    private void Update()
    {
        if (_renderer) {
			// Negated and scaled by 25, so y 2 with offset 0 gives order -50, and y -1 gives 25.
			_renderer.sortingOrder = -Mathf.RoundToInt((_transform.position.y + offSetY) * 25.0f);
		}
    }
}
