// Stand-in for the EasyTouch plug-in (touch gestures): only the members the game calls.
public class Gesture {
	public int touchCount;
}

public class EasyTouch {
	public static bool enable = true;

	public static void SetEnabled (bool enable) { EasyTouch.enable = enable; }
}
