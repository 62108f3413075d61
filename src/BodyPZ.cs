/*
 * Plays a random clip from mc when this object first hits something tagged "wallpz", then destroys
 * only this component, so later hits make no sound.
 */
using UnityEngine;

public class BodyPZ : MonoBehaviour {
	
	public AudioClip[] mc;
	private void Start()
	{
	}
	
	
	private void Update ()
	{
	}
	void OnCollisionEnter(Collision collision) 
	{
		if(collision.gameObject.tag=="wallpz")
		{
			PlayAudioClip1(mc[Random.Range(0,mc.Length)],transform.position,1f);
			Object.Destroy(this);
		}
	}
	
	/// <summary>
	/// Creates a throwaway positioned object with an AudioSource and linear rolloff, and destroys
	/// it after the clip's length.
	/// </summary>
	private AudioSource PlayAudioClip1 (AudioClip clip, Vector3 position, float volume) 
	{
		GameObject go = new GameObject ("One shot audio");
		go.transform.position = position;
		
		AudioSource source = go.AddComponent<AudioSource>();
		source.audio.rolloffMode=AudioRolloffMode.Linear;
		
		source.clip = clip;
		source.volume = volume;
		source.Play ();
		Destroy (go, clip.length);
		return source;
	}
}
