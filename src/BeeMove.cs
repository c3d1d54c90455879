/*
 * Moves an object back and forth horizontally while the game is Playing, bouncing between local x
 * -5.3 and 5.6 and mirroring its sprite at each turn. Start picks a random height offset and a
 * speed tier from GameInfoManager's romnum, which the room triggers raise each time a room is
 * entered.
 */
using UnityEngine;

public class BeeMove : MonoBehaviour
{
    public float speed;
    public GameObject copy;
    // Start is called before the first frame update
    void Start()
    {
        // Shifts the starting height by a random amount between -1 and 1.
        transform.localPosition = new Vector3(transform.localPosition.x, transform.localPosition.y + Random.Range(-1f, 1f), transform.localPosition.z);
        // Speed follows romnum / 3: below 2 gives 3, exactly 2 gives 4.5, and above 2 gives 6
        // units per second.
        if (GameInfoManager._instance.romnum / 3 < 2)
        {
            speed = 3;
        }
        if (GameInfoManager._instance.romnum / 3 == 2)
        {
            speed = 4.5f;
        }
        if (GameInfoManager._instance.romnum / 3 > 2)
        {
            speed = 6;
        }
        // Only the top tier activates copy, and only when copy is assigned.
        if (GameInfoManager._instance.romnum / 3 > 2)
        {
            speed = 6;
            if(copy != null)
            {
                copy.SetActive(true);
            }
        }
    }

    // Update is called once per frame
    void Update()
    {
        if (GameInfoManager._instance.gamestate == GameState.Playing)
        {
            if (transform.localPosition.x < -5.3f)
            {
                transform.localScale = new Vector3(-transform.localScale.x, transform.localScale.y, transform.localScale.z);
                // Snapping back to the edge stops the object from flipping again next frame while
                // it is still past the bound.
                transform.localPosition = new Vector3(-5.3f, transform.localPosition.y, transform.localPosition.z);
                speed = -speed;
            }
            if (transform.localPosition.x > 5.6f)
            {
                transform.localScale = new Vector3(-transform.localScale.x, transform.localScale.y, transform.localScale.z);
                transform.localPosition = new Vector3(5.6f, transform.localPosition.y, transform.localPosition.z);
                speed = -speed;
            }
            transform.Translate(Vector2.right * speed * Time.deltaTime);
        }
    }
}
