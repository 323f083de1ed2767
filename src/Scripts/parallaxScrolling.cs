/*
 * Places background layers and one foreground object relative to a camera every frame, also in
 * edit mode, to give a parallax effect. Each layer ends up at the camera position times intensity
 * times (layer index + 1), so deeper layers follow the camera more closely.
 */
using System;
using UnityEngine;

[Serializable]
[ExecuteInEditMode]
public class parallaxScrolling : MonoBehaviour
{
	public parallaxScrolling()
	{
		bgObjects = new GameObject[6];
		parallaxIntensity = new Vector2(0.1f, 0.15f);
		fgParallaxIntensity = new Vector2(0.1f, 0.15f);
	}

	public GameObject[] bgObjects;

	public GameObject foregroundObject;

	public GameObject cameraObject;

	public Vector2 parallaxIntensity;

	public Vector2 fgParallaxIntensity;

	public virtual void Start()
	{
	}

	public virtual void Update()
	{
		for (int index = 0; index < bgObjects.Length; index++)
		{
			Vector2 offset = default(Vector2);
			Vector2 scrollFactor = default(Vector2);
			// Example: intensity x 0.1 at index 2 gives factor 0.7, placing the layer at 0.3 times
			// the camera x and at z 9.
			scrollFactor.x = 1f - parallaxIntensity.x * (index + 1);
			scrollFactor.y = 1f - parallaxIntensity.y * (index + 1);
			// The lower clamp keeps the factor positive, so a layer never moves past the camera's
			// own offset.
			scrollFactor.x = Mathf.Clamp(scrollFactor.x, 0.001f, 10f);
			scrollFactor.y = Mathf.Clamp(scrollFactor.y, 0.001f, 10f);
			offset.x = cameraObject.transform.position.x * scrollFactor.x;
			offset.y = cameraObject.transform.position.y * scrollFactor.y;
			bgObjects[index].transform.position = new Vector3(cameraObject.transform.position.x - offset.x, cameraObject.transform.position.y - offset.y, 3f * (index + 1));
		}
		Vector2 foregroundOffset = default(Vector2);
		// The foreground sits at the camera position times fgParallaxIntensity, at z 0 in front of
		// all layers.
		foregroundOffset.x = cameraObject.transform.position.x * (1f - fgParallaxIntensity.x);
		foregroundOffset.y = cameraObject.transform.position.y * (1f - fgParallaxIntensity.y);
		foregroundObject.transform.position = new Vector3(cameraObject.transform.position.x - foregroundOffset.x, cameraObject.transform.position.y - foregroundOffset.y, 0f);
	}
}

[Serializable]
public enum PlayerState
{
	Walking,
	Idle,
}
