/*
 * Holds the two button audio sources; it has no behaviour itself.
 */
using UnityEngine;

public class SoundController : MonoBehaviour
{
	public AudioSource ButtonAudioSource;
	public AudioSource SwitchButtonAudioSource;
}
