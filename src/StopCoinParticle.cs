using UnityEngine;

/// <summary>
/// This class is controlling the stop of coin particle.
/// </summary>
public class StopCoinParticle : MonoBehaviour {

	// Update is called once per frame
	void Update () {

        //if is playing
        if(GetComponent<ParticleSystem> ().isPlaying && !IsInvoking("DisableParticle"))
        {
            //Invoke after 2 seconds
            Invoke("DisableParticle", 2f);
        }

	}

    /// <summary>
    /// Invoked after 2 seconds and then stops the particle.
    /// </summary>
    void DisableParticle()
    {
        //stop particle
        GetComponent<ParticleSystem> ().Stop ();
    }
}
