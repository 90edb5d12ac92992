/*
 * Remembers the sprite's starting alpha in Start and, when disabled, sets the sprite colour back
 * using that alpha.
 */
using UnityEngine;

public class RedBackground : MonoBehaviour {

	public RedBackground(){

	}

    private float startAlpha;

    private SpriteRenderer sprite;
    void Start()
    {
        sprite = GetComponent<SpriteRenderer>();
        startAlpha = sprite.color.a;
    }

    void OnDisable()
    {
        sprite.color = new Color(255, 255, 255, startAlpha);
    }
}
