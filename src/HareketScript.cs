/*
 * Sends soldiers from the regions picked in SelectControl toward a given unit. For each selected
 * region whose nation is "Player", it spawns that region's AskerPrefab, gives the group half the
 * region's soldiers and takes them off the region. The Move component on the group decides on
 * arrival whether it attacks or reinforces.
 */
using UnityEngine;

public class HareketScript : MonoBehaviour
{
    public static HareketScript instance;
    Quaternion iniRot;

    private void Awake()
    {
        if (instance == null)
            instance = this;
    }

    void Start()
    {
        
    }

    void Update()
    {
        
    }
    
    public void Hareket_Et(SelectableUnit selectable)
    {
        for (int i = 0; i < SelectControl.instance.selected.Length; i++)
        {
            // Regions with one soldier or fewer are skipped, so an attack leaves at least one
            // soldier behind: 7 soldiers send 3 and keep 4.
            if (SelectControl.instance.selected[i].GetComponent<Bolge>().Ulus_Adi.ToString() == "Player" && SelectControl.instance.selected[i].GetComponent<Bolge>().Bolge_Asker > 1)
            {
                GameObject asker_obje = Instantiate(SelectControl.instance.selected[i].GetComponent<Bolge>().AskerPrefab, SelectControl.instance.selected[i].transform.position, SelectControl.instance.selected[i].GetComponent<Bolge>().AskerPrefab.transform.rotation);
                asker_obje.GetComponent<Move>().target = selectable.transform;
                asker_obje.GetComponent<Move>().movingAsker = SelectControl.instance.selected[i].GetComponent<Bolge>().Bolge_Asker / 2;
                SelectControl.instance.selected[i].GetComponent<Bolge>().Bolge_Asker -= asker_obje.GetComponent<Move>().movingAsker;
                asker_obje.GetComponent<Move>().UlusAdi = SelectControl.instance.selected[i].GetComponent<Bolge>().Ulus_Adi;
            }
        }
    }

    /// <summary>
    /// Works like Hareket_Et but without the soldier check, so a region with 1 soldier sends a
    /// group of 0 and keeps 1.
    /// </summary>
    public void Hareket_Et_Yardim(SelectableUnit selectable)
    {
        for (int i = 0; i < SelectControl.instance.selected.Length; i++)
        {
            if (SelectControl.instance.selected[i].GetComponent<Bolge>().Ulus_Adi.ToString() == "Player")
            {
                GameObject asker_obje = Instantiate(SelectControl.instance.selected[i].GetComponent<Bolge>().AskerPrefab, SelectControl.instance.selected[i].transform.position, SelectControl.instance.selected[i].GetComponent<Bolge>().AskerPrefab.transform.rotation);
                asker_obje.GetComponent<Move>().target = selectable.transform;
                asker_obje.GetComponent<Move>().movingAsker = SelectControl.instance.selected[i].GetComponent<Bolge>().Bolge_Asker / 2;
                SelectControl.instance.selected[i].GetComponent<Bolge>().Bolge_Asker -= asker_obje.GetComponent<Move>().movingAsker;
                asker_obje.GetComponent<Move>().UlusAdi = SelectControl.instance.selected[i].GetComponent<Bolge>().Ulus_Adi;
            }
        }
    }
}
