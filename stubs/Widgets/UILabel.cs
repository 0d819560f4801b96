// Stands in for the widget library's UILabel: every character takes CharacterWidth units of the width;
// the text, its size and color are kept.
using System;

public class UILabel : UIWidget
{
	/// <summary>Stand-in only: the width of one character; a label of width 100 shows 10 characters.</summary>
	public const int CharacterWidth = 10;

	public string text { get; set; } = "";

	public int fontSize { get; set; }

	/// <summary>The text cut to the characters that the label's width holds.</summary>
	public string processedText
	{
		get
		{
			return this.text.Substring(0, Math.Min(this.text.Length, this.width / CharacterWidth));
		}
	}
}
