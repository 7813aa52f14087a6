/*
 * A hidden egg sprite. Once EnableSprite shows it and sets the shared easterEgg flag, every key
 * press counts as a hit. At 9 and 19 hits it cracks and advances one sprite. At 29 hits it opens:
 * it advances again, turns on the cheat flag and clears easterEgg, so the settings screen takes
 * input again.
 */
using UnityEngine;

public class EasterEgg : MonoBehaviour
{
    public AudioSource cheatSound;
    public AudioSource hitSound;
    public AudioSource eggSound;
    public AudioSource eggCrack;
    public SpriteRenderer spriteRenderer;
    public Sprite[] spriteArray;
    int spriteIndex = 0;

    public bool eggEnabled = false;
    int eggHits = 0;
    bool spriteChange = false;
    bool eggOpen = false;

    void Start()
    {
        spriteRenderer = gameObject.GetComponent<SpriteRenderer>();
        spriteRenderer.enabled = false;
        spriteRenderer.sprite = spriteArray[spriteIndex];
    }

    void Update()
    {
        if (eggEnabled)
        {
            if (eggHits < 29)
            {
                // spriteChange stops a second crack on the same count in later frames, and the
                // next hit clears it. For example, at 9 hits it cracks once, the tenth hit resets
                // the guard, and at 19 it cracks again.
                if (eggHits % 10 == 9 && !spriteChange)
                {
                    CrackEgg();
                }
                if (Input.anyKeyDown)
                {
                    HitEgg();
                }
            }
            else if (eggHits == 29 && !eggOpen)
            {
                EasterEggOpen();
            }
        }
    }

    void NextSprite()
    {
        spriteIndex++;
        // Once past the last sprite, the index keeps growing but the shown sprite stays the same.
        if (spriteIndex < spriteArray.Length)
        {
            spriteRenderer.sprite = spriteArray[spriteIndex];
        }
    }

    public void EnableSprite()
    {
        eggSound.Play();
        spriteRenderer.enabled = true;
        // This is a flip rather than a set, so a second call would turn the egg off again.
        eggEnabled = !eggEnabled;
        StaticValues.easterEgg = true; 
    }

    void HitEgg()
    {
        hitSound.Play();
        eggHits++;
        if (spriteChange)
        {
            spriteChange = !spriteChange;
        }
    }

    void CrackEgg()
    {
        eggCrack.Play();
        spriteChange = !spriteChange;
        NextSprite();
    }

    void EasterEggOpen()
    {
        NextSprite();
        eggOpen = !eggOpen;
        cheatSound.Play();
        StaticValues.cheatEnabled = true;
        StaticValues.easterEgg = false;
    }
}
