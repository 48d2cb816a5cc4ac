using UnityEngine;

public class ScrollScript : MonoBehaviour {
}
