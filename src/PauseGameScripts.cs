using UnityEngine;

public class PauseGameScripts : MonoBehaviour {
}
