/*
 * Swaps the on-screen crosshair between two textures depending on what the camera is pointing at,
 * after locking the cursor at start.
 */
using UnityEngine;

[System.Serializable]
public class CameraRaycast_Control : MonoBehaviour
{
	public Texture reticleNrml;
	public Texture reticleHover;
	public GUITexture reticle;

	public virtual void Start()
	{
		Screen.lockCursor = true;
		reticle.enabled = true;
	}
	
	public virtual void Update()
	{
		Vector3 fwd = transform.TransformDirection(Vector3.forward);
		RaycastHit hit = new RaycastHit();
		Debug.DrawRay(transform.position, fwd * 500, Color.red);
		// Only a hit changes the texture: a tag of "NPC", "Item", "Rahi" or "Interact" shows the
		// hover texture, and any other tag shows the normal one. When the ray hits nothing, the
		// texture is left as it was.
		if(Physics.Raycast(transform.position, fwd, out hit))
			if (hit.collider.tag == "NPC" || hit.collider.tag == "Item" || hit.collider.tag == "Rahi" || hit.collider.tag == "Interact")
				reticle.texture = reticleHover;
			else
				reticle.texture = reticleNrml;
	}
}
