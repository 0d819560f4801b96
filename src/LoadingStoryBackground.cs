using UnityEngine;

/// <summary>
/// The backdrop behind the civilization pictures of the loading story screen.
/// </summary>
public class LoadingStoryBackground : MonoBehaviour
{
}
