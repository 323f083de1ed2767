// Stand-in for NGUI, the UI plug-in the game used in Unity: the label, the two tools and the alpha tween that its scripts call.
using UnityEngine;

public static class NGUITools
{
	// a copy of the prefab as a child of parent, at its place
	public static GameObject AddChild(GameObject parent, GameObject prefab)
	{
		var child = (GameObject)Object.Instantiate(prefab, parent.transform.position, Quaternion.identity);
		child.transform.parent = parent.transform;
		return child;
	}

	// the object and all its children
	public static void SetActive(GameObject go, bool state)
	{
		go.active = state;
		foreach (Transform child in go.transform) SetActive(child.gameObject, state);
	}
}

public class UILabel : MonoBehaviour
{
	public string text;
}

// moves its object's alpha to the target over the duration
public class TweenAlpha : MonoBehaviour
{
	public float alpha;
	float from, to, duration, elapsed;

	public static void Begin(GameObject go, float duration, float alpha)
	{
		var tween = (TweenAlpha)go.GetComponent(typeof(TweenAlpha)) ?? go.AddComponent<TweenAlpha>();
		tween.from = tween.alpha;
		tween.to = alpha;
		tween.duration = duration;
		tween.elapsed = 0;
	}

	public virtual void Update()
	{
		elapsed += Time.deltaTime;
		alpha = from + (to - from) * Mathf.Clamp(elapsed / duration, 0, 1);
	}
}
