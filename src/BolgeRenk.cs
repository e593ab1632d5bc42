using UnityEngine;

public class BolgeRenk : MonoBehaviour
{
    Bolge bolge;
    [Header("Bolge Meshleri")]
    public GameObject bolge00;

    // Start is called before the first frame update
    void Start()
    {
        bolge = gameObject.GetComponent<Bolge>();
        // Reads bolge.Renk, which Bolge assigns in its own Start. This sets material.color, a
        // property separate from the "_ColorY" that Bolge writes.
        bolge00.GetComponent<MeshRenderer>().material.color = bolge.Renk;
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
