/*
 * Stops or restarts the particle system on a referenced object, stopping only while it is playing.
 */
using UnityEngine;

public class FrameParticleToggle : MonoBehaviour {

	public GameObject ps;
	
	public void StopParticle () {
		if(ps.GetComponent<ParticleSystem>().isPlaying)
		{
			ps.GetComponent<ParticleSystem>().Stop();	
		}
	}

	public void PlayParticle () {
		ps.GetComponent<ParticleSystem>().Play();
	}
}
