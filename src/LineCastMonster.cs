using UnityEngine;

/// <summary>
/// A monster that shoots: while checkShoot is set and the hero is on the line from sightStart to
/// sightEnd, it fires its bullet toward sightEnd, once every delay seconds.
/// </summary>
public class LineCastMonster : MonoBehaviour {

	public Transform sightStart, sightEnd;
	public Rigidbody2D bullet;
	public float speedBullet = 5f;
	public float delay = 1f;
	public bool checkShoot = true;

	public static LineCastMonster linecastInstance;

	private float nextShot;

	void Awake () {
		linecastInstance = this;
	}

	void Update () {
		nextShot -= Time.deltaTime;
		if (checkShoot && nextShot <= 0 && Physics2D.Linecast(sightStart.position, sightEnd.position, 1 << LayerMask.NameToLayer("Player"))) {
			Rigidbody2D bulletInstance = Instantiate(bullet, sightStart.position, Quaternion.identity) as Rigidbody2D;
			bulletInstance.velocity = (sightEnd.position - sightStart.position).normalized * speedBullet;
			nextShot = delay;
		}
	}
}
