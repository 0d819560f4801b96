// Stands in for the widget library's UIScrollView; the stand-in does not scroll.
using UnityEngine;

public class UIScrollView : MonoBehaviour
{
	public void ResetPosition()
	{
		// No scroll offset is kept: the stand-in does no layout.
	}
}
