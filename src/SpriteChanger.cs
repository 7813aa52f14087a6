/*
 * Gives the object one sprite picked at random from its list at start.
 */
using UnityEngine;

public class SpriteChanger : MonoBehaviour
{
    public SpriteRenderer spriteRenderer;
    public Sprite[] spriteArray;
    int spriteIndex;

    void Awake()
    {
        spriteRenderer = gameObject.GetComponent<SpriteRenderer>();
    }

    void Start()
    {
        // The upper bound is excluded, so any drawn index is valid for a non-empty list.
        spriteIndex = Random.Range(0, spriteArray.Length);
        ChangeSprite(spriteIndex);
    }

    void Update()
    {

    }

    void ChangeSprite(int spriteIndex)
    {
        spriteRenderer.sprite = spriteArray[spriteIndex];
    }
}
