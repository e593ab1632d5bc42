/*
 * Tints ten soldier meshes with the colour held by the Move component on this same GameObject.
 * Start reads Move.Renk once and writes it into the "_ColorY" property of each mesh's
 * SkinnedMeshRenderer material, so a later change to Renk does not reach these meshes.
 */
using UnityEngine;

public class AskerRenkleri : MonoBehaviour
{
    Move move;
    [Header("Askerlerin Meshleri")]
    public GameObject asker1;
    public GameObject asker2;
    public GameObject asker3;
    public GameObject asker4;
    public GameObject asker5;
    public GameObject asker6;
    public GameObject asker7;
    public GameObject asker8;
    public GameObject asker9;
    public GameObject asker10;
    // Start is called before the first frame update
    void Start()
    {
        
        move = gameObject.GetComponent<Move>();
        // All ten fields must be assigned and each must carry a SkinnedMeshRenderer. Reading
        // .material gives that renderer its own material instance, so the tint stays on this one
        // soldier.
        asker1.GetComponent<SkinnedMeshRenderer>().material.SetColor("_ColorY",move.Renk);
        asker2.GetComponent<SkinnedMeshRenderer>().material.SetColor("_ColorY", move.Renk);
        asker3.GetComponent<SkinnedMeshRenderer>().material.SetColor("_ColorY", move.Renk);
        asker4.GetComponent<SkinnedMeshRenderer>().material.SetColor("_ColorY", move.Renk);
        asker5.GetComponent<SkinnedMeshRenderer>().material.SetColor("_ColorY", move.Renk);
        asker6.GetComponent<SkinnedMeshRenderer>().material.SetColor("_ColorY", move.Renk);
        asker7.GetComponent<SkinnedMeshRenderer>().material.SetColor("_ColorY", move.Renk);
        asker8.GetComponent<SkinnedMeshRenderer>().material.SetColor("_ColorY", move.Renk);
        asker9.GetComponent<SkinnedMeshRenderer>().material.SetColor("_ColorY", move.Renk);
        asker10.GetComponent<SkinnedMeshRenderer>().material.SetColor("_ColorY", move.Renk);

    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
