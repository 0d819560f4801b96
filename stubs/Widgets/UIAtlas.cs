// Stands in for the widget library's UIAtlas: a sprite sheet, named only.
using UnityEngine;

public class UIAtlas : MonoBehaviour
{
}
