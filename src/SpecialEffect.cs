using UnityEngine;

/// <summary>
/// Shows the game's effects: a copy of the effect's prefab at the position, removed a few seconds
/// later.
/// </summary>
public class SpecialEffect : MonoBehaviour {

	public GameObject doubleEffect;
	public GameObject ruongEffect;
	public GameObject waterEffect;
	public GameObject bulletEffect;
	public float lifeTime = 2f;

	public static SpecialEffect Instance;

	void Awake () {
		Instance = this;
	}

	public void DoubleEffect (Vector3 position) {
		MakeEffect(doubleEffect, position);
	}

	public void RuongEffect (Vector3 position) {
		MakeEffect(ruongEffect, position);
	}

	public void WaterEffect (Vector3 position) {
		MakeEffect(waterEffect, position);
	}

	public void BulletEffect (Vector3 position) {
		MakeEffect(bulletEffect, position);
	}

	void MakeEffect (GameObject prefab, Vector3 position) {
		GameObject effect = Instantiate(prefab, position, Quaternion.identity) as GameObject;
		Destroy(effect, lifeTime);
	}
}
