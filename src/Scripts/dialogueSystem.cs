/*
 * Reveals an array of dialogue lines one character at a time in a UI label, advancing on the Jump
 * input or, with autoScroll, on a timer. Update polls Jump and sets flags (moveForward, skip) that
 * act only once the key is released, then calls DisplayDialogue each frame while dialogue is
 * shown. DisplayDialogue creates the label under the text panel on first use and calls
 * TickDialogue to append characters. MoveDialogueForward resets the per-line state, or hides and
 * destroys the label after the last line. InitiateDialogue must be called to start display.
 */
using System;
using UnityEngine;

[Serializable]
public class dialogueSystem : MonoBehaviour
{
	public dialogueSystem()
	{
		dialogueLines = new string[0];
		dialogueRate = new float[0];
		stringBroken = new UnityScript.Lang.Array();
		autoRate = 3f;
	}

	public string[] dialogueLines;

	/// <summary>
	/// Seconds between letters, indexed by currentDialogue, so it needs at least as many entries as
	/// dialogueLines.
	/// </summary>
	public float[] dialogueRate;

	private float letterTimer;

	[HideInInspector]
	public bool tickingLetter;

	private bool skipDialogue;

	private GameObject dialoguePrefab;

	private GameObject currentObject;

	[HideInInspector]
	public int currentDialogue;

	private UnityScript.Lang.Array stringBroken;

	[HideInInspector]
	public bool dialogueDone;

	private GameObject par;

	[HideInInspector]
	public bool displayDialogue;

	private bool moveForward;

	public bool autoScroll;

	public float autoRate;

	private float autoTimer;

	private bool textDisplayed;

	private GameObject spacePrefab;

	public GameObject spaceObject;

	private bool skip;

	private string displayText;

	private int currentLetter;

	public virtual void Start()
	{
		dialoguePrefab = (GameObject)Resources.Load("DialoguePrefab");
		spacePrefab = (GameObject)Resources.Load("Space Hint");
		par = GameObject.Find("Text Panel");
	}

	public virtual void Update()
	{
		// Pressing Jump on a fully shown line only arms moveForward; the advance happens on
		// release, so holding the key advances just once.
		if (Input.GetAxis("Jump") != 0f && displayDialogue && !moveForward && !tickingLetter && !skip && !autoScroll) { moveForward = true; }
		// Jump while letters are still ticking arms skip instead, which completes the line on
		// release.
		if (tickingLetter && Input.GetAxis("Jump") != 0f && displayDialogue && !moveForward && !autoScroll)
		{
			skip = true;
			moveForward = false;
		}
		// The hint object is shown only while waiting for manual input, placed 0.9 right and 0.5
		// below the label.
		if (!autoScroll && !tickingLetter && displayDialogue)
		{
			if (spaceObject == null && currentObject != null)
			{
				spaceObject = (GameObject)Instantiate(spacePrefab, new Vector3(currentObject.transform.position.x + 0.9f, currentObject.transform.position.y - 0.5f, currentObject.transform.position.z), Quaternion.identity);
			}
		}
		else if (spaceObject != null && currentObject != null)
		{
			Destroy(spaceObject.gameObject);
		}
		if (skip && Input.GetAxis("Jump") == 0f)
		{
			// Setting currentLetter to the full length makes the next TickDialogue mark the line
			// as displayed.
			currentLetter = dialogueLines[currentDialogue].Length;
			displayText = dialogueLines[currentDialogue];
			skip = false;
		}
		if (moveForward && Input.GetAxis("Jump") == 0f && !skip)
		{
			MoveDialogueForward();
			moveForward = false;
		}
		if (displayDialogue)
		{
			// Rebuilt every frame from the current line's characters; MoveDialogueForward clears
			// it, so this refills it.
			stringBroken = (UnityScript.Lang.Array)dialogueLines[currentDialogue].ToCharArray();
			DisplayDialogue();
		}
		if (currentDialogue >= dialogueLines.Length)
		{
			dialogueDone = true;
			print("dialogue done!");
		}
		// Example: with autoRate 3, the line advances about 3 seconds after its last letter
		// appears.
		if (autoScroll && !moveForward && textDisplayed)
		{
			autoTimer = autoTimer + Time.deltaTime;
			if (!(autoTimer < autoRate))
			{
				moveForward = true;
				autoTimer = 0f;
			}
		}
	}

	public virtual void InitiateDialogue()
	{
		// Rewinds to the first line if a previous run reached the end.
		if (currentDialogue >= dialogueLines.Length)
		{
			currentDialogue = 0;
		}
		displayDialogue = true;
	}

	public virtual void DialogueCycle()
	{
	}

	public virtual void DisplayDialogue()
	{
		letterTimer = letterTimer + Time.deltaTime;
		if (!currentObject)
		{
			currentObject = NGUITools.AddChild(par, dialoguePrefab);
			currentObject.transform.localScale = new Vector3(40f, 40f, 1f);
			currentObject.transform.position = new Vector3(currentObject.transform.position.x, 0.65f, currentObject.transform.position.z);
		}
		if (!skipDialogue)
		{
			TickDialogue();
		}
		((UILabel) currentObject.GetComponent(typeof(UILabel))).text = displayText;
	}

	public virtual void MoveDialogueForward()
	{
		letterTimer = 0f;
		// Past the last line, the label is destroyed and display stops.
		currentDialogue = currentDialogue + 1;
		if (spaceObject != null)
		{
			Destroy(spaceObject.gameObject);
		}
		if (currentDialogue < dialogueLines.Length)
		{
			print(currentDialogue);
			currentLetter = 0;
			skipDialogue = false;
			tickingLetter = true;
			displayText = string.Empty;
			textDisplayed = false;
			stringBroken.Clear();
		}
		else if (currentDialogue == dialogueLines.Length)
		{
			displayDialogue = false;
			currentLetter = 0;
			displayText = string.Empty;
			tickingLetter = false;
			stringBroken.Clear();
			Destroy(currentObject.gameObject);
		}
	}

	public virtual void TickDialogue()
	{
		// At most one letter is added per frame, so a rate shorter than the frame time is capped
		// by the frame rate.
		if (!(letterTimer < dialogueRate[currentDialogue]) && currentLetter < dialogueLines[currentDialogue].Length)
		{
			displayText = displayText + stringBroken[currentLetter];
			tickingLetter = true;
			currentLetter = currentLetter + 1;
			letterTimer = 0f;
		}
		else if (currentLetter >= dialogueLines[currentDialogue].Length)
		{
			tickingLetter = false;
			textDisplayed = true;
		}
	}
}
