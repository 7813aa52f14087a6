/*
 * An enemy that chases the player's ship at a jittering speed, flashes red when hit and fires a
 * laser when close. A raycast from itself, pointing away from the ship, gives a distance from the
 * ship to the hit point. At 3 units or less, or on touching the ship, MoveAway sets it shooting
 * and retreating to a random point for 2 seconds. Update then starts the shot, which drains 0.1
 * player health when no shield is up.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class EnemyAIMGuy : MonoBehaviour
{
    GameHandler gameHandler;
    Rigidbody2D rb;
    LineRenderer laserBeam;

    float speed;
    float randoSpeed;
    Transform target;

    Vector2 targetPosition;
    bool targeting;

    public Transform laserStartPosition;
    RaycastHit2D hit;
    float distance;

    bool shooting;
    Vector3 dir;

    public AudioSource laserSound;
    SpriteRenderer aimguySprite;
    float redLevel;
    float redLevelTracking;

    void Awake()
    {
        gameHandler = (GameObject.Find("GameHandler")).GetComponent<GameHandler>();
        rb = GetComponent<Rigidbody2D>();
        laserBeam = GetComponent<LineRenderer>();
        aimguySprite = gameObject.GetComponent<SpriteRenderer>();
    }

    void Start()
    {
        redLevel = 1f;
        redLevelTracking = 1f;
        laserBeam.enabled = false;
        // The target transform is fetched once; its position is then sampled every frame while
        // targeting.
        target = gameHandler.currentShipTransform;
        targetPosition = target.position;
        targeting = true;
        speed = gameHandler.aimguySpeed;
        
    }

    void Update()
    {
        // Green and blue both follow redLevel, so values below 1 tint the sprite red.
        aimguySprite.color = new Color(1f, redLevel, redLevel, 1f);

        if (targeting)
        {
            targetPosition = target.position;
            // Speed is redrawn every frame between 1 and aimguySpeed, which makes the pursuit
            // uneven.
            randoSpeed = Random.Range(1f, speed);
        }
        else
        {
            // A retreat moves at a steady 2 units above the base speed.
            randoSpeed = speed + 2f;
        }
        transform.position = Vector2.MoveTowards(transform.position, targetPosition, randoSpeed * Time.deltaTime);


        dir = transform.position - target.position;
        hit = Physics2D.Raycast(transform.position, dir);
        if (hit.collider != null)
        {
            distance = Vector2.Distance(target.position, hit.point);
            laserBeam.SetPosition(0, laserStartPosition.position);
            // The beam runs from the muzzle point to the ship, but it is only visible while
            // Shooting has the renderer enabled.
            laserBeam.SetPosition(1, target.position);
        }
        else
        {
            // No hit counts as far away, above the 3 unit trigger.
            distance = 10f;
        }

        if (distance <= 3f)
        {
            StartCoroutine(MoveAway());
        }

        if (shooting)
        {
            StartCoroutine(Shooting());
        }
    }

    void FixedUpdate()
    {
        
    }

    void OnCollisionEnter2D(Collision2D collision)
    {
        if (collision.gameObject.name == "PlayerShip(Clone)")
        {
            StartCoroutine(MoveAway());
        }
    }

    void OnTriggerEnter2D(Collider2D collider)
    {
        if (gameHandler.bulletNames.Contains(collider.gameObject.name))
        {
            // Each hit darkens 0.1 further from the tracked level, which is never restored. After
            // three hits the flash reaches 0.7. NormalColor resets only the displayed level.
            redLevel = redLevelTracking - 0.1f;
            redLevelTracking = redLevel;
            StartCoroutine(NormalColor());
        }
    }

    IEnumerator MoveAway()
    {
        // A retreat under way is not started again, so it fires once and turns back once.
        if (!targeting) { yield break; }
        shooting = !shooting;
        targeting = !targeting;
        // The retreat point has x between 4 and 5 and y between -1 and 1.
        targetPosition = (new Vector2(Random.Range(4f, 5f), Random.Range(-1f, 1f)));
        yield return new WaitForSeconds(2f);
        // Pursuit resumes, and the next Update replaces the retreat point with the ship's
        // position.
        targeting = !targeting;
    }

    IEnumerator Shooting()
    {
        shooting = !shooting;
        laserBeam.enabled = true;
        if (!gameHandler.shieldIsActive)
        {
            // Damage comes once per shot, when the beam appears.
            gameHandler.playerHealth -= 0.1f;
        }
        laserSound.Play();
        yield return new WaitForSeconds(0.3f);
        laserBeam.enabled = false;
    }

    IEnumerator NormalColor()
    {
        yield return new WaitForSeconds(0.1f);
        redLevel = 1f;
    }
}
