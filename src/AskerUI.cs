using UnityEngine;
using UnityEngine.UI;

public class AskerUI : MonoBehaviour
{
    public Text askerText;
    public GameObject artiText;
    Bolge bolge;
    // Start is called before the first frame update
    void Start()
    {
        // Expects this object to be a direct child of a Bolge.
        bolge = gameObject.transform.parent.GetComponent<Bolge>();
    }

    // Update is called once per frame
    void Update()
    {
        askerText.text = bolge.Bolge_Asker.ToString();
        // Hides the plus marker on neutral "Null" regions, whose count never grows because
        // Bolge.Update returns early for them.
        if (bolge.Ulus_Adi.ToString() == "Null")
        {
            artiText.SetActive(false);
        }
        else
        {
            artiText.SetActive(true);
        }
    }
}
