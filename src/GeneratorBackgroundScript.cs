/*
 * Keeps an endless row of background tiles around the player. One sprite theme is picked at start,
 * and matching colors are applied to two sets of texts. Each physics step, tiles more than one
 * tile width from the player are dropped, and at most one new tile is added on the side the player
 * has passed.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class GeneratorBackgroundScript : MonoBehaviour {
    public GameObject background;
    public Transform player;
    /// <summary>
    /// Must start with at least one tile. Start, GetMinBackgroundPosition and
    /// GetMaxBackgroundPosition all read index 0.
    /// </summary>
    public List<GameObject> currentBackgrounds;
    /// <summary>
    /// Width of one tile, taken from the first tile's renderer bounds, and used as the spacing
    /// between tiles.
    /// </summary>
    float screenWidth;
    float backGroundY;
    int typeBackground;
    public Color[] upTextColors;
    public Color[] downTextColors;
    public Text[] upTexts;
    public Text[] downTexts;
	// Use this for initialization
	void Start () {
        // Random.Range with ints excludes the maximum, so with 3 sprites the theme is 0, 1 or 2.
        // upTextColors and downTextColors need at least that many entries.
        typeBackground= Random.Range(0, currentBackgrounds[0].GetComponent<BackgroundScript>().sprites.Length);
        foreach (Text tx in upTexts)
        {
            tx.color = upTextColors[typeBackground];
        }
        foreach (Text tx in downTexts)
        {
            tx.color = downTextColors[typeBackground];
        }
        player = PlayerController.Instance.transform;
        float camHeight = 2 * Camera.main.orthographicSize;
        
        // The sprite is applied before width is measured, so the width matches the chosen theme.
        SetBackground();
        screenWidth = currentBackgrounds[0].GetComponent<SpriteRenderer>().bounds.size.x;
        backGroundY = currentBackgrounds[0].transform.position.y;
    }
	
	// Update is called once per frame
	void FixedUpdate () {
        GenerateBackgroundIfRequired();
	}
    void AddBackgroundRight(float farthestBackgroundEndX) {
        GameObject newBackground = Instantiate(background);
        newBackground.GetComponent<BackgroundScript>().SetSprite(typeBackground);
        float backgroundTextureWidth = screenWidth;
        float backgroundPositionX = farthestBackgroundEndX + backgroundTextureWidth;
        newBackground.transform.position = new Vector3(backgroundPositionX, backGroundY, 0);
        currentBackgrounds.Add(newBackground);
    }
    void AddBackgroundLeft(float minX) {
        GameObject newBackground = Instantiate(background);
        newBackground.GetComponent<BackgroundScript>().SetSprite(typeBackground);
        float backgroundTextureWidth = screenWidth;
        float backgroundPositionX = minX - backgroundTextureWidth;
        newBackground.transform.position = new Vector3(backgroundPositionX, backGroundY, 0);
        currentBackgrounds.Add(newBackground);
    }
    void GenerateBackgroundIfRequired() {
        List<GameObject> deleteBackground = new List<GameObject>();
        float playerX = player.position.x;
        foreach (GameObject bg in currentBackgrounds) {
            // Marks tiles whose position is more than one width from the player. With width 10 and
            // the player at 25, a tile at 10 is dropped because 10 < 15.
            if (bg.transform.position.x < playerX - screenWidth)
            {
                deleteBackground.Add(bg);
            }
            if (bg.transform.position.x > playerX + screenWidth)
            {
                deleteBackground.Add(bg);
            }
        }
        // Min and max still include tiles marked for removal, because deletion happens only after
        // new tiles are added.
        float minX1 = GetMinBackgroundPosition();
        float maxX1 = GetMaxBackgroundPosition();

        if (minX1 > playerX)
        {
            AddBackgroundLeft(minX1);
        }
        // Continuing the example: if the tiles sit at 10 and 20, the max of 20 is below 25, so a
        // tile is added at 30, then the tile at 10 is removed.
        if (maxX1 < playerX)
        {
            AddBackgroundRight(maxX1);
        }
        // Removal uses a separate list because the foreach above cannot change currentBackgrounds
        // while looping over it.
        foreach (GameObject bg in deleteBackground) {
            currentBackgrounds.Remove(bg);
            Destroy(bg);
        }
    }
    public float GetMaxBackgroundPosition() {
        float x = currentBackgrounds[0].transform.position.x;
        foreach (var bg in currentBackgrounds)
        {
            if (bg.transform.position.x > x)
            {
                x = bg.transform.position.x;
            }
        }
        return x;
    }
    public float GetMinBackgroundPosition() {
        float x = currentBackgrounds[0].transform.position.x;
        foreach (var bg in currentBackgrounds) {
            if (bg.transform.position.x < x) {
                x = bg.transform.position.x;
            }
        }
        return x;
    }
    public void SetBackground() {
        foreach (GameObject go in currentBackgrounds) {
            go.GetComponent<BackgroundScript>().SetSprite(typeBackground);
        }
    }
}
