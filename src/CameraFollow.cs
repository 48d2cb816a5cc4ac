using UnityEngine;

public class CameraFollow : MonoBehaviour {

    public float xMargin = 1f;		// Distance in the x axis the player can move before the camera follows.
    public float yMargin = 1f;		// Distance in the y axis the player can move before the camera follows.
    public float xSmooth = 8f;		// How smoothly the camera catches up with it's target movement in the x axis.
    public float ySmooth = 8f;		// How smoothly the camera catches up with it's target movement in the y axis.
    public Vector2 maxXAndY;		// The maximum x and y coordinates the camera can have.
    public Vector2 minXAndY;		// The minimum x and y coordinates the camera can have.

    private Transform player;       
    private float posPlayer;
    public float roadY;
		
    void Awake()
    {
        // An object tagged "Player" must exist at Awake, or every later tracking step fails.
        player =  GameObject.FindGameObjectWithTag("Player").transform;
    }
    void Update()
    {
    }
		
		
    bool CheckXMargin()
    {
        return Mathf.Abs(transform.position.x - player.position.x) > xMargin;
    }
		
		
    bool CheckYMargin()
    {
        return Mathf.Abs(transform.position.y - player.position.y) > yMargin;
    }
		
	
    /// <summary>
    /// Tracking runs at the physics rate, so Time.deltaTime here is the fixed timestep.
    /// </summary>
    void FixedUpdate () {

        TrackPlayer();
	}
		
    void TrackPlayer()
    {
        float targetX = transform.position.x;
        float targetY = transform.position.y;

        // The camera chases only once the gap exceeds the margin. With xSmooth 8 and a 0.02 step
        // it closes 16% of the gap per step.
        if (CheckXMargin()) {
            targetX = Mathf.Lerp(transform.position.x, player.position.x, xSmooth * Time.deltaTime);
        }
        if(CheckYMargin())
        {
            targetY = Mathf.Lerp(transform.position.y, player.position.y, ySmooth * Time.deltaTime);
        }

        // Both targets are kept inside the min/max rectangle.
        targetX = Mathf.Clamp(targetX, minXAndY.x, maxXAndY.x);
        targetY = Mathf.Clamp(targetY, minXAndY.y, maxXAndY.y);

        // Horizontal position leads the player by 5 and is clamped to [-10, roadY]. With roadY 30,
        // a player at 20 gives 25, and a player at 40 gives 30.
        posPlayer = player.position.x+5;
        float tagX = Mathf.Clamp(posPlayer, -10, roadY);

        // X comes from the lead offset; y comes from the smoothed, clamped target.
        transform.position = new Vector3(tagX, targetY, transform.position.z);
    }
}
