/*
 * Keeps a UI object over a world object's screen position by mapping the target through the main
 * camera's viewport into the UI camera's world space, and destroys itself once an assigned target
 * is gone.
 */
using UnityEngine;

public class NGUIFollowWorldObject : MonoBehaviour {

	private Transform target;
	private UILabel label;
	private bool assigned;
	private Vector3 offset = new Vector3();
	
	private void Awake () {
		if (transform.FindChild("label") != null) {
			label = transform.FindChild("label").GetComponent<UILabel>();
		}
	}
	
	private void Update () {
		if (target != null) {
			var point = Camera.main.WorldToViewportPoint(target.transform.position);
			point = GameManager.gameManager.uiManager.uiCamera.ViewportToWorldPoint(point);
			transform.position = point + new Vector3(offset.x, offset.y, offset.z);
		} else if (assigned) {
			Destroy(gameObject);
		}
	}
	
	public void SetTarget(Transform targ, string text, Vector3 _offset) {
		target = targ;
		assigned = targ != null;
		offset = _offset;
		if (label != null) {
			label.transform.localPosition = offset;
			label.text = text;
		}
		var vec = Camera.main.WorldToViewportPoint(target.transform.position);
		vec = GameManager.gameManager.uiManager.uiCamera.ViewportToWorldPoint(vec);
		transform.parent = GameManager.gameManager.uiManager.uiCamera.transform;
	}
}
