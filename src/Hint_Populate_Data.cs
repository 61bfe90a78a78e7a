/*
 * Cycles a random hint from hint_data into the attached Text every two seconds and avoids showing
 * the same hint twice in a row.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class Hint_Populate_Data : MonoBehaviour
{
	public string[] hint_data;
	public int display_hintNumber;
	public int previousHint;
	public static bool enableHints = true;
	// Use this for initialization
	void Start()
	{
		if (enableHints)
		{
			previousHint = -1;
			StartCoroutine(showHint());
		}
	}

	IEnumerator showHint()
	{
		display_hintNumber = Random.Range(0, hint_data.Length);
		// When the new pick equals the last one shown, it waits one frame and draws again.
		if (display_hintNumber != previousHint)
		{
			GetComponent<Text>().text = "Hint: " + hint_data[display_hintNumber];
			previousHint = display_hintNumber;
			yield return new WaitForSeconds(2);
			StartCoroutine(showHint());
		}
		else
		{
			yield return null;
			StartCoroutine(showHint());
		}
	}
}
