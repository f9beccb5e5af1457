/*
 * Publishes itself as instance in Awake and plays the bullet-insertion or pump clip once through
 * its AudioSource. PlayOneShot lets a new clip overlap one that is still playing.
 */
using UnityEngine;

public class SoundController : MonoBehaviour {

    public static SoundController instance;

    [SerializeField]
    private AudioSource audioSource;
    [SerializeField]
    private AudioClip bulletInsertion;
    [SerializeField]
    private AudioClip shotgunPump;

    void Awake()
    {
        instance = this;
    }

    public void playBulletInsertion()
    {
        audioSource.PlayOneShot(bulletInsertion);
    }

    public void playShotgunPump()
    {
        audioSource.PlayOneShot(shotgunPump);
    }
}
