using UnityEngine;

/// <summary>
/// Marks a caged bird; PathTest switches it off once the bird is freed.
/// </summary>
public class PakhiMorbe : MonoBehaviour
{
}
