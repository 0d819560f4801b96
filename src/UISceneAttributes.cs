/*
 * Bit flags a screen combines; a strong dialog or an overlay leaves the screen below it shown.
 */
using System;

[Flags]
public enum UISceneAttributes
{
	None = 0,
	WeakHeader = 1,
	WeakFrame = 2,
	StrongDialog = 4,
	Overlay = 8,
	ButtonClose = 16,
	SubRoot = 32
}
