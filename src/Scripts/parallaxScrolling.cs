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
			Vector2 vector = default(Vector2);
			Vector2 vector2 = default(Vector2);
			vector2.x = 1f - parallaxIntensity.x * (index + 1);
			vector2.y = 1f - parallaxIntensity.y * (index + 1);
			vector2.x = Mathf.Clamp(vector2.x, 0.001f, 10f);
			vector2.y = Mathf.Clamp(vector2.y, 0.001f, 10f);
			vector.x = cameraObject.transform.position.x * vector2.x;
			vector.y = cameraObject.transform.position.y * vector2.y;
			bgObjects[index].transform.position = new Vector3(cameraObject.transform.position.x - vector.x, cameraObject.transform.position.y - vector.y, 3f * (index + 1));
		}
		Vector2 vector3 = default(Vector2);
		vector3.x = cameraObject.transform.position.x * (1f - fgParallaxIntensity.x);
		vector3.y = cameraObject.transform.position.y * (1f - fgParallaxIntensity.y);
		foregroundObject.transform.position = new Vector3(cameraObject.transform.position.x - vector3.x, cameraObject.transform.position.y - vector3.y, 0f);
	}
}

[Serializable]
public enum PlayerState
{
	Walking,
	Idle,
}
