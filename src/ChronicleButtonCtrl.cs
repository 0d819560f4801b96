/*
 * Drives one chronicle button. Setup shows its texture, shows or hides the lock icon, and keeps
 * the click action that OnClick runs.
 */
using System;

using DataModel;

using UnityEngine;

public class ChronicleButtonCtrl : MonoBehaviour
{
	[SerializeField]
	private UITexture buttonTexture;

	[SerializeField]
	private GameObject lockIcon;

	private Action onClick;

	public void Setup(IChronicle chronicle, bool isLocked, Texture2D texture, Action onClick)
	{
		this.buttonTexture.mainTexture = texture;
		this.lockIcon.SetActive(isLocked);
		this.onClick = onClick;
	}

	public void OnClick()
	{
		// Throws NullReferenceException if the button is clicked before Setup has given it an
		// action.
		this.onClick();
	}
}
