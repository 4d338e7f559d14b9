/*
 * A pickup. When a Player-tagged collider enters its trigger, it plays the SoundCoin audio, spawns
 * coinAdder if set, adds score to gGame and removes itself.
 */
using UnityEngine;

public class gCoin : MonoBehaviour {

    public int score = 100; 

    public AudioClip signal;
    public GameObject coinAdder;
    private void PlaySound(string s)
    {
        GameObject.Find(s).GetComponent<AudioSource>().Play();
    }

    void OnTriggerEnter(Collider coll) 
    {
        if (coll.tag == "Player")
        {
            PlaySound("SoundCoin");
            if (coinAdder != null)
            {
                // The effect appears at the coin's own position and rotation.
                GameObject.Instantiate(coinAdder, transform.position, transform.rotation);
            }
            GameObject.Find("Camera").GetComponent<gGame>().AddScore(score);
            GameObject.Destroy(gameObject);
        }
    }
}
