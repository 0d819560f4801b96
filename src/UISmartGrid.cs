using UnityEngine;

/// <summary>
/// Lays its active children out in a row, cellWidth apart.
/// </summary>
public class UISmartGrid : MonoBehaviour
{
	public float cellWidth = 100f;

	public void Reposition()
	{
		float x = 0f;
		for (int i = 0; i < transform.childCount; i++)
		{
			Transform child = transform.GetChild(i);
			if (child.gameObject.activeSelf)
			{
				child.localPosition = new Vector3(x, 0f);
				x += cellWidth;
			}
		}
	}
}
