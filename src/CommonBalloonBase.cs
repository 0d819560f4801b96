using UnityEngine;

/// <summary>
/// The balloon that tells what a thumbnail is, pointing at it from the side its arrow is on.
/// </summary>
public class CommonBalloonBase : MonoBehaviour
{
	public enum ArrowDirection
	{
		Top
	}

	public ArrowDirection arrowDirection;
}
