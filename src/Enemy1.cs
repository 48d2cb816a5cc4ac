/*
 * Patrolling enemy that sorts out its contacts. A player touching one of its three sight lines
 * hurts the monster, any other player contact costs the player a life, and bullets hurt it
 * directly. Type 1 loses HP through KillMonster and falls once HP reaches zero, while type 2 dies
 * at once with its colliders disabled. Death deactivates the object after two seconds, and
 * HitCheck contacts flip its walking direction.
 */
using UnityEngine;

public class Enemy1 : MonoBehaviour {

    public float speed;
    public float HP = 2f;
    int killBullet;
    /// <summary>
    /// Each Start overwrites this, so it refers to the last enemy started.
    /// </summary>
    public static Enemy1 instanceEnemy;
    public Animator anim;
    public GameObject left;
    public GameObject right;
    /// <summary>
    /// While true, player contacts away from the sight lines take a life; it is cleared once HP
    /// reaches 1.
    /// </summary>
    public bool callDead = true;
    public Transform sightStart, sightEnd;
    public Transform sightStart1, sightEnd1;
    public Transform sightStart2, sightEnd2;
    bool hited,hited1,hited2;
    public bool checkDead;
    UILabel ScoresLabel;
    float posXDead,posyDead;
    public int typeMonster;
    void Start()
    {
        instanceEnemy = this;
        anim = GetComponent<Animator>();
        Physics2D.IgnoreLayerCollision(14, 14);
        Physics2D.IgnoreLayerCollision(14, 16);
        Physics2D.IgnoreLayerCollision(14, 12);

    }
	void Raycasting(){
		// Each linecast reports a hit only on colliders in the layer named Player, through a
		// one-bit mask.
		hited = Physics2D.Linecast(sightStart.position, sightEnd.position,1<<LayerMask.NameToLayer("Player"));
		hited1 = Physics2D.Linecast(sightStart1.position, sightEnd1.position,1<<LayerMask.NameToLayer("Player"));
		hited2 = Physics2D.Linecast(sightStart2.position, sightEnd2.position,1<<LayerMask.NameToLayer("Player"));
	}

	// Update is called once per frame
	void Update () {

        Debug.DrawLine(sightStart.position, sightEnd.position, Color.green);
		Debug.DrawLine(sightStart1.position, sightEnd1.position, Color.green);
		Debug.DrawLine(sightStart2.position, sightEnd2.position, Color.green);
	}
    /// <summary>
    /// Each call takes one HP; with the default HP of 2, the first call leaves 1 and the second
    /// starts the fall and the delayed deactivation.
    /// </summary>
    public void KillMonster()
    {
        anim.SetTrigger("Die");
        SoundEffectsHelper.Instance.SoundMonster();
        speed = 0;
        HP--;
        if (HP <= 0f)
        {
            FallMonster();
            Invoke("DelayDestroy", 2f);
            // Undoes the kinematic setting that the collision handlers apply before calling this,
            // so gravity can drop the body.
            rigidbody2D.isKinematic = false;
        }
    }
    void FallMonster()
    {
         // The colliders become triggers after a tenth of a second, so the falling body stops
         // colliding with what it rests on.
         Invoke("DelayIsTrigger", .1f);
         rigidbody2D.gravityScale = 2;
    }
     void DelayIsTrigger()
    {
        Collider2D[] colliders = GetComponents<Collider2D>();
        foreach (Collider2D col in colliders)
        {
            col.isTrigger = true;
        }
    }
	void FixedUpdate(){
		rigidbody2D.velocity = new Vector2 (-transform.localScale.x * speed, rigidbody2D.velocity.y);
	}
	public void Flip(){
		Vector3 temp = transform.localScale;
		temp.x *= -1f;
		transform.localScale = temp;
	}

	void OnCollisionEnter2D(Collision2D coll){

        if (coll.gameObject.tag == "Player")
        {
            // Any player contact scores 10, whether the monster or the player is the one hurt.
            GameControler.instanceControler.scoresTotal += 10;
            Raycasting();
            if (hited || hited1 || hited2)
            {
                if (typeMonster == 1)
                {
                    speed = 0;
                    rigidbody2D.isKinematic = true;
                    KillMonster();
                }
                if (typeMonster == 2)
                {
                    anim.SetTrigger("Die");
                    Invoke("DelayDestroy", 2f);
                    LineCastMonster.linecastInstance.checkShoot=false;
                    Collider2D[] colliders = GetComponents<Collider2D>();
                    foreach (Collider2D box in colliders)
                    {
                        box.enabled = false;
                    }
                    rigidbody2D.gravityScale = 0f;
                }
            }
            // No sight line touched the player, so the contact counts against the player.
            if (!hited && !hited1 && !hited2)
            {
                posXDead = coll.gameObject.transform.position.x;
                posyDead = coll.gameObject.transform.position.y;
                if (callDead)
                {
                    // Respawns the player with a shield above the contact point before the life is
                    // taken.
                    NewLifePlayer();
                    PlayerControl.life--;
                    if (PlayerControl.life <= 0)
                    {

                        GameControler.instanceControler.LevelFailed();
                        coll.gameObject.SetActive(false);

                    }
					PlayerControl.instancePlayer.DelayRemoveItemSheild();
                }
			}
            // After a first KillMonster leaves HP at 1, further player contacts stop costing
            // lives.
            if (HP == 1f)
            {
                callDead = false;
            }
		}
        if (coll.gameObject.tag == "Bullet")
        {
            GameControler.instanceControler.scoresTotal += 10;

            if (typeMonster == 1)
            {
                speed = 0;
                rigidbody2D.isKinematic = true;
                checkDead = true;
                KillMonster();
            }
            if (typeMonster == 2)
            {
                anim.SetTrigger("Die");
                Invoke("DelayDestroy", 2f);
                Collider2D[] colliders = GetComponents<Collider2D>();
                foreach (Collider2D box in colliders)
                {
                    box.enabled = false;
                }
                rigidbody2D.gravityScale=0f;
                // Only type 2 destroys the bullet and plays the bullet effect.
                Destroy(coll.gameObject);
                SpecialEffect.Instance.BulletEffect(transform.position);

            }
            if (HP >= 2 && callDead)
            {
            }
            if (HP == 1f)
            {
                callDead = false;
            }

        }
		// HitCheck objects turn the enemy around, whether they are met as collisions or as
		// triggers.
		if(coll.gameObject.tag=="HitCheck"){
			Flip();
		}
	}
    void OnTriggerEnter2D(Collider2D coll)
    {
        if (coll.gameObject.tag == "HitCheck")
        {
            Flip();
        }
    }
    void DelayDestroy()
    {
        gameObject.SetActive(false);
    }
    void NewLifePlayer()
    {
		PlayerControl.instancePlayer.AddItemSheild();
        // Places the player 5 units above the recorded contact position.
        PlayerControl.instancePlayer.transform.position = new Vector2(posXDead, posyDead + 5f);
    }
    void NewLifePlayerOver()
    {
		// Places the player exactly at the recorded contact position after calling its
		// FallMonster.
		PlayerControl.instancePlayer.FallMonster();
        PlayerControl.instancePlayer.transform.position = new Vector2(posXDead, posyDead);
    }
}
