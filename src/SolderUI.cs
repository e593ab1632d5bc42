using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Labels a squad with the count it was spawned with; later changes, such as bomb damage, are
/// written by Move itself.
/// </summary>
public class SolderUI : MonoBehaviour
{
    public Text askerText;

    Move move;

    // Start is called before the first frame update
    void Start()
    {
        move = gameObject.transform.parent.GetComponent<Move>();

        askerText.text = move.movingAsker.ToString();
    }

    // Update is called once per frame
    void Update()
    {
       
    }
}
