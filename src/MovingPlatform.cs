using UnityEngine;

/// <summary>
/// A platform that stays still until enabled. PlayerControl enables the one on the "Save"
/// checkpoint when the hero saves there.
/// </summary>
public class MovingPlatform : MonoBehaviour {
}
