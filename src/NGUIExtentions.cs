/*
 * Extension methods that read a UIWidget's world-space corners to get edge midpoints, size and
 * bounds, then move its transform so it stays inside the UI camera's bounds. The clamp methods
 * rely on GetWorldBounds, which pairs worldCenter with GetWorldSize.
 */
using UnityEngine;

public static class NGUIExtentions {
	public static Vector2 GetMidBottom(this UIWidget target) {
		Vector3[] v = target.worldCorners;
		return (v[0] + v[3]) * 0.5f;
	}
	public static Vector2 GetMidTop(this UIWidget target) {
		Vector3[] v = target.worldCorners;
		return (v[1] + v[2]) * 0.5f;
	}
	public static Vector2 GetWorldSize(this UIWidget target) {
		Vector3[] v = target.worldCorners;
		// Width comes from the top edge and height from the left edge; Mathf.Abs keeps both
		// non-negative.
		return new Vector2(Mathf.Abs(v[2].x - v[1].x), Mathf.Abs(v[1].y - v[0].y));
	}
	public static Bounds GetWorldBounds(this UIWidget target) {
		var size = target.GetWorldSize();
		return new Bounds(target.worldCenter, size);
	}
	public static void ClampWithinCamBounds(this UIWidget widget, float paddingX = 0.05f, float paddingY = 0.05f) {
		ClampWithinCamXBounds(widget, paddingX);
		ClampWithinCamYBounds(widget, paddingY);
	}
	public static void ClampWithinCamXBounds(this UIWidget widget, float padding = 0.05f ) {
		var bounds = widget.GetWorldBounds();
		var uicambounds = Game.UI.uiCamera.GetWorldBounds();
		// The left edge is tested first, so a widget wider than the camera is only pushed right.
		// Example: camera min.x -1 and widget width 0.4 give x = -1 + 0.2 + 0.05 = -0.75.
		if (bounds.min.x < uicambounds.min.x) {
			widget.transform.SetX(uicambounds.min.x + bounds.extents.x + padding);
		} else if (bounds.max.x > uicambounds.max.x) {
			widget.transform.SetX(uicambounds.max.x - bounds.extents.x - padding);
		} 
	}
	public static void ClampWithinCamYBounds(this UIWidget widget, float padding = 0.05f ) {
		var bounds = widget.GetWorldBounds();
		var uicambounds = Game.UI.uiCamera.GetWorldBounds();
		if (bounds.min.y < uicambounds.min.y) {
			widget.transform.SetY(uicambounds.min.y + bounds.extents.y + padding);
		} else if (bounds.max.y > uicambounds.max.y) {
			widget.transform.SetY(uicambounds.max.y - bounds.extents.y - padding);
		} 
	}
}
