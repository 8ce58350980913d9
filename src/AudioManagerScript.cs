/*
 * Plays clips by name through a static handle to the instance last woken; each clip in sounds
 * whose name matches plays once on that object's AudioSource.
 */
using UnityEngine;

public class AudioManagerScript : MonoBehaviour
{
    [SerializeField] AudioClip[] sounds;

    static AudioManagerScript instance;

    void Awake()
    {
        instance = this;
    }

    public static void PlaySound(string name)
    {
        foreach (AudioClip sound in instance.sounds)
        {
            if (sound.name == name)
            {
                instance.GetComponent<AudioSource>().PlayOneShot(sound);
            }
        }
    }
}
