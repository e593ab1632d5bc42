using UnityEngine;

/// <summary>
/// Holds the four directional bomb objects and their particle effects.
/// </summary>
public class Bombalar : MonoBehaviour
{
    public GameObject leftBomb;
    public GameObject rightBomb;
    public GameObject southBomb;
    public GameObject northBomb;

    public GameObject leftParticle;
    public GameObject rightParticle;
    public GameObject southParticle;
    public GameObject northParticle;

    // Start is called before the first frame update
    void Start()
    {
        // All four particle systems are stopped at start, so none play until explicitly started.
        leftParticle.GetComponent<ParticleSystem>().Stop();
        rightParticle.GetComponent<ParticleSystem>().Stop();
        southParticle.GetComponent<ParticleSystem>().Stop();
        northParticle.GetComponent<ParticleSystem>().Stop();
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
