/*
 * Cycles a SpriteRenderer through a sprite list, one step every half second after a first wait of
 * 0.5 s plus the offset. Restart runs on both enable and disable: it stops any pending step, shows
 * the first sprite again and resets the timer.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class ButtonScript : MonoBehaviour
{

    const float TIME_LEFT = 0.5f;
    float time;
    float offset;
    IEnumerator enumerator;

    public void SetOffset(float value) => offset = value;

    public List<Sprite> sprites;
    int index = 0;

    // Update is called once per frame
    void Update()
    {
        time -= Time.deltaTime;
        if (time <= 0.0f)
        {
            time = TIME_LEFT;
            StartCoroutine(enumerator = ChangeSprite());
        }
    }

    IEnumerator ChangeSprite()
    {
        SpriteRenderer sr = this.gameObject.GetComponent<SpriteRenderer>();
        index++;
        // index is raised before it is used, so the first step shows sprites[1]. The modulo wraps
        // it: with 3 sprites the order after a reset is 1, 2, 0, 1.
        sr.sprite = sprites[index % sprites.Count];
        yield return null;
    }

    private void OnEnable()
    {
        Restart();
    }

    private void OnDisable()
    {
        Restart();
    }

    public void Restart()
    {
        if (enumerator != null)
        {
            StopCoroutine(enumerator);
            enumerator = null;
        }
        time = TIME_LEFT + offset;
        this.gameObject.GetComponent<SpriteRenderer>().sprite = sprites[0];
        index = 0;
    }
}
