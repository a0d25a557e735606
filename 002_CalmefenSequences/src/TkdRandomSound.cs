/*
 * Plays one randomly chosen clip once through the required AudioSource when the object starts, and
 * plays nothing if the list is missing or empty.
 */
using UnityEngine;

[RequireComponent(typeof(AudioSource))]
public class TkdRandomSound : MonoBehaviour
{
    [SerializeField] private AudioClip[] clips;

    private void Start()
    {
        if (this.clips != null && this.clips.Length > 0)
        {
            this.GetComponent<AudioSource>().PlayOneShot(this.clips[Random.Range(0, this.clips.Length)]);
        }
    }
}
