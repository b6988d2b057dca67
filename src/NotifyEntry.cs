/*
 * Once the entry's local x reaches -700 or lower, CheckPosition resets it to (700, 0, 0) and
 * deactivates the object.
 */
using UnityEngine;

public class NotifyEntry : MonoBehaviour
{
	public int Index;

	public bool IsSet;

	public NotifyEntry()
	{
	}

	private void Start()
	{
		this.IsSet = false;
		// Repeats every two seconds, starting at once.
		base.InvokeRepeating(StringDecryptor.Decrypt(611269158), 0f, 2f);
	}

	private void CheckPosition()
	{
		if (base.transform.localPosition.x <= -700f)
		{
			base.transform.localPosition = new Vector3(700f, 0f, 0f);
			base.gameObject.SetActive(false);
		}
	}
}
