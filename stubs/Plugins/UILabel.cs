// Stand-in for NGUI's UILabel (a UI text label): only the text the game sets.
using UnityEngine;

public class UILabel : MonoBehaviour {
	public string text = "";
}
