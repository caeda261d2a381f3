using UnityEngine;
using Melreren;
//───────────────────────────────────────────────────────────────────────────────
/*  

	Utility helpers for Melreren Agapi that converts between Melreren
	SDK structures to unity structures.
	
*/
//───────────────────────────────────────────────────────────────────────────────

public class AgapiUtils
{
	
	/**
	 * Converts a normalized panel rectangle to a Unity local pixel rectangle 
	 * 
	 * \param event_rect rectangle of the panel in question, Rect3dF::left,
	 * Rect3dF::top, Rect3dF::width and Rect3dF::height are used
	 */
	public static Rect EventRect3dFToRect(Rect3dF event_rect, Camera camera)
	{
		// Scales normalized 0..1 values by the camera's pixel size, e.g. left 0.25 on a 1280 px
		// wide camera gives x 320.
		float x = event_rect.left * camera.pixelWidth;
		float y = event_rect.top * camera.pixelHeight;
		float width = event_rect.width * camera.pixelWidth;
		float height = event_rect.height * camera.pixelHeight;        
		return new Rect(x, y, width, height);
	}

	// converts a world coordinate into a matching gui coordinate
	public static Vector2 WorldToGUIPoint(Vector3 world, Camera camera) {
		Vector2 screenPoint = camera.WorldToScreenPoint(world);
		// Screen space has y growing upward from the bottom, GUI space from the top, so y is
		// flipped: on a 720 px screen, 100 becomes 620.
		screenPoint.y = Screen.height - screenPoint.y;
		return screenPoint;
	}

	// computes the gui rectangle that overlaps with a given game object's bounding box
	public static Rect GUIRectFromObject(GameObject go, Camera camera) {
		// Throws if the object has no Renderer.
		var c = go.GetComponent<Renderer>().bounds.center;
		var e = go.GetComponent<Renderer>().bounds.extents;
		// All eight box corners are projected because perspective can put any of them on the edge
		// of the screen rectangle.
		Vector2 [] corners = {
			WorldToGUIPoint(new Vector3(c.x-e.x, c.y-e.y, c.z-e.z), camera),
			WorldToGUIPoint(new Vector3(c.x+e.x, c.y-e.y, c.z-e.z), camera),
			WorldToGUIPoint(new Vector3(c.x-e.x, c.y-e.y, c.z+e.z), camera),
			WorldToGUIPoint(new Vector3(c.x+e.x, c.y-e.y, c.z+e.z), camera),
			WorldToGUIPoint(new Vector3(c.x-e.x, c.y+e.y, c.z-e.z), camera),
			WorldToGUIPoint(new Vector3(c.x+e.x, c.y+e.y, c.z-e.z), camera),
			WorldToGUIPoint(new Vector3(c.x-e.x, c.y+e.y, c.z+e.z), camera),
			WorldToGUIPoint(new Vector3(c.x+e.x, c.y+e.y, c.z+e.z), camera)
		};

		// Starting from a real corner rather than zero keeps the min/max from being pulled toward
		// the origin.
		var min = corners[0];
		var max = corners[0];
		foreach (var v in corners ) {
			min = Vector2.Min(min, v);
			max = Vector2.Max(max, v);
		}
		return new Rect(min.x, min.y, max.x - min.x, max.y - min.y);
	}

	public AgapiUtils() { }
	internal AgapiUtils(System.UIntPtr ptr) { }
	internal unsafe AgapiUtils(System.UIntPtr ptr, long* args) : this() { }
}
