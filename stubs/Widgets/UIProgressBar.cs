// Stands in for the widget library's UIProgressBar: its value as state.
using UnityEngine;

public class UIProgressBar : MonoBehaviour
{
	public float value { get; set; }
}
