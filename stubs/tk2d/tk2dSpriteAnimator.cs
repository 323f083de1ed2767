// Stand-in for 2D Toolkit's sprite animator (a Unity plug-in): there is no sprite to animate, so it remembers the clip it plays.
using UnityEngine;

public class tk2dSpriteAnimator : MonoBehaviour
{
	public string playing;

	public void Play(string name) => playing = name;
}
