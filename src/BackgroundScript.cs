/*
 * Holds one background tile's alternative sprites and swaps to the theme that SetSprite selects.
 */
using UnityEngine;

public class BackgroundScript : MonoBehaviour {
    public Sprite[] sprites;
    SpriteRenderer renderer;
	// Use this for initialization
	void Awake () {
        renderer = GetComponent<SpriteRenderer>();
	}
	public void SetSprite(int id) {
        // An id outside sprites' range throws.
        renderer.sprite = sprites[id];
    }
}
