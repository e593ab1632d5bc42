/*
 * Carries one soldier group to its target region and settles what happens there. Each frame the
 * group turns toward the target and steps closer; player groups use hizliSpeed when "AskerHizi" is
 * 1. Once the last three positions stop changing, arrival runs a single time. Against another
 * nation the region's particle shows for 3 s before Sonuclara_Bak settles the fight; at its own
 * nation the soldiers are added at once. OnTriggerEnter cuts non-player groups that cross a bomb
 * trigger of their target.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

public class Move : MonoBehaviour
{
    Transform objectTransform;
    public Transform target;
    Bolge target_Bolge;

    public float speed;
    public int movingAsker;

    public UlusIsimleri UlusAdi;
    int Ulus_Adi_Int;
    public Color Renk;

    float step;

    public Text askerText;

    AskerRenkleri askerRenkleri;

    public bool paused = false;
    bool baslat = false;

    /// <summary>
    /// The number of recent frames compared to decide that the group has stopped.
    /// </summary>
    private const int noMovementFrames = 3;
    public bool isMoving = false;
    float hizliSpeed = 37.5f;
    /// <summary>
    /// The smallest step between two stored positions that still counts as movement.
    /// </summary>
    float noMovementThresold = 0.0001f;
    public bool IsMoving { get { return isMoving; } }

    private Vector3[] previousLocations = new Vector3[noMovementFrames];
    private void Awake()
    {
        for (int i = 0; i < previousLocations.Length; i++)
        {
            previousLocations[i] = Vector3.zero;
        }
    }

    void Start()
    {
        askerRenkleri = gameObject.GetComponent<AskerRenkleri>();

        objectTransform = gameObject.transform;
        // The nation's int value indexes Tercihler.Ulus_renkleri. Renk is passed to Ulus_Degistir
        // when the group captures a region.
        Ulus_Adi_Int = (int)UlusAdi;
        Renk = Tercihler.Ulus_renkleri[Ulus_Adi_Int];

        target_Bolge = target.GetComponent<Bolge>();
    }

    void Update()
    {
        gameObject.transform.LookAt(target);
        if(PlayerPrefs.GetInt("AskerHizi") == 1 && UlusAdi.ToString() == "Player")
        {
            step = hizliSpeed * Time.deltaTime;
        }
        else
        {
            step = speed * Time.deltaTime;
        }
        // MoveTowards never passes the target. After reaching it the position stays fixed, and the
        // stop check fires once the window holds three equal positions.
        transform.position = Vector3.MoveTowards(transform.position, target.position, step);

        // Shifts the window left and puts this frame's position at the end, so it holds the three
        // latest positions.
        for (int i = 0; i < previousLocations.Length - 1; i++)
        {
            previousLocations[i] = previousLocations[i + 1];
        }
        previousLocations[previousLocations.Length - 1] = objectTransform.position;

        // The group counts as moving if any neighbouring pair differs by at least the threshold.
        // isMoving is false only when every pair is closer.
        for (int i = 0; i < previousLocations.Length - 1; i++)
        {
            if (Vector3.Distance(previousLocations[i], previousLocations[i + 1]) >= noMovementThresold)
            {
                isMoving = true;
                break;
            }
            else
            {
                isMoving = false;
            }
        }

        // baslat makes arrival run once. While paused is true, arrival is held off even though the
        // group has stopped.
        if(!isMoving && !baslat && !paused)
        {
            Asker_Hedefe_Vardi();
        }
    }

    private void Asker_Hedefe_Vardi()
    {
        baslat = true;
        Askerleri_Gizle();
        // The nation is compared on arrival, so a region that turned to this group's nation during
        // the journey is reinforced instead.
        if (target_Bolge.Ulus_Adi != UlusAdi)
        {
            Carpisma_Baslat();
        }
        else
        {
            Destek_Ver();
        }
    }

    private void Askerleri_Gizle()
    {
        transform.GetChild(0).gameObject.SetActive(false);
        askerRenkleri.asker1.GetComponent<SkinnedMeshRenderer>().enabled = false;
        askerRenkleri.asker2.GetComponent<SkinnedMeshRenderer>().enabled = false;
        askerRenkleri.asker3.GetComponent<SkinnedMeshRenderer>().enabled = false;
        askerRenkleri.asker4.GetComponent<SkinnedMeshRenderer>().enabled = false;
        askerRenkleri.asker5.GetComponent<SkinnedMeshRenderer>().enabled = false;
        askerRenkleri.asker6.GetComponent<SkinnedMeshRenderer>().enabled = false;
        askerRenkleri.asker7.GetComponent<SkinnedMeshRenderer>().enabled = false;
        askerRenkleri.asker8.GetComponent<SkinnedMeshRenderer>().enabled = false;
        askerRenkleri.asker9.GetComponent<SkinnedMeshRenderer>().enabled = false;
        askerRenkleri.asker10.GetComponent<SkinnedMeshRenderer>().enabled = false;
    }

    void Carpisma_Baslat()
    {
        StartCoroutine(Play());
    }

    IEnumerator Play()
    {
        target_Bolge.particle.SetActive(true);
        yield return new WaitForSeconds(3f);
        target_Bolge.particle.SetActive(false);
        Stop();
    }

    private void Stop()
    {
        Sonuclara_Bak();
        Destroy(gameObject);
    }

    /// <summary>
    /// The nation is checked again after the 3 s wait, since another group may have changed the
    /// owner meanwhile. Defence is soldiers plus Bolge_Arti_Asker_Gucu: 10 soldiers and a bonus of
    /// 5 make 15. Then 12 attackers lose and leave 10 - (12 - 5) = 3. 20 attackers win, leave 20 -
    /// 15 = 5 and take the region.
    /// </summary>
    void Sonuclara_Bak()
    {
        if (target_Bolge.Ulus_Adi != UlusAdi)
        {
            int savunanAsker = target_Bolge.Bolge_Asker + target_Bolge.Bolge_Arti_Asker_Gucu;
            if (movingAsker <= savunanAsker)
            {
                target_Bolge.Bolge_Asker -= movingAsker - target_Bolge.Bolge_Arti_Asker_Gucu;
            }
            else
            {
                target_Bolge.Bolge_Asker = movingAsker - savunanAsker;
                target_Bolge.Ulus_Degistir(UlusAdi, Renk);
            }
        }
        else
        {
            target_Bolge.Bolge_Asker += movingAsker;
        }
    }

    /// <summary>
    /// At its own nation's region the group adds its soldiers and is removed, without the wait.
    /// </summary>
    void Destek_Ver()
    {
        target_Bolge.Bolge_Asker += movingAsker;
        Destroy(gameObject);
    }

    /// <summary>
    /// Fires for four trigger names, Right, Left, South and North, each with the same block. The
    /// trigger's grandparent must be this group's target region with a bomb armed, and only
    /// non-player groups are hit. The group loses BombaYuzde percent, with the loss rounded down:
    /// 30 soldiers at 25% lose 750 / 100 = 7 and keep 23. Clearing isBombActive means one bomb hits
    /// one group.
    /// </summary>
    private void OnTriggerEnter(Collider other)
    {
        if(other.name == "Right" && UlusAdi.ToString() != "Player" && other.transform.parent.gameObject.transform.parent.GetComponent<Bolge>().isBombActive && other.transform.parent.gameObject.transform.parent.name == target_Bolge.name)
        {
            int asker_hasari = PlayerPrefs.GetInt("BombaYuzde");
            // Child 0 of the trigger holds the particle and audio; the sound plays only when
            // "Music" is 1.
            other.transform.GetChild(0).gameObject.SetActive(true);
            other.transform.GetChild(0).gameObject.GetComponent<ParticleSystem>().Play();

            if(PlayerPrefs.GetInt("Music") == 1)
            {
                other.transform.GetChild(0).gameObject.GetComponent<AudioSource>().Play();
            }
            
            movingAsker = movingAsker - ((movingAsker * asker_hasari) / 100);
            askerText.text = movingAsker.ToString();

            other.transform.parent.gameObject.transform.parent.GetComponent<Bolge>().isBombActive = false;
        }
        if(other.name == "Left" && UlusAdi.ToString() != "Player" && other.transform.parent.gameObject.transform.parent.GetComponent<Bolge>().isBombActive && other.transform.parent.gameObject.transform.parent.name == target_Bolge.name)
        {
            int asker_hasari = PlayerPrefs.GetInt("BombaYuzde");
            other.transform.GetChild(0).gameObject.SetActive(true);
            other.transform.GetChild(0).gameObject.GetComponent<ParticleSystem>().Play();

            if (PlayerPrefs.GetInt("Music") == 1)
            {
                other.transform.GetChild(0).gameObject.GetComponent<AudioSource>().Play();
            }
            
            movingAsker = movingAsker - ((movingAsker * asker_hasari) / 100);
            askerText.text = movingAsker.ToString();

            other.transform.parent.gameObject.transform.parent.GetComponent<Bolge>().isBombActive = false;
        }
        if (other.name == "South" && UlusAdi.ToString() != "Player" && other.transform.parent.gameObject.transform.parent.GetComponent<Bolge>().isBombActive && other.transform.parent.gameObject.transform.parent.name == target_Bolge.name)
        {
            int asker_hasari = PlayerPrefs.GetInt("BombaYuzde");
            other.transform.GetChild(0).gameObject.SetActive(true);
            other.transform.GetChild(0).gameObject.GetComponent<ParticleSystem>().Play();

            if (PlayerPrefs.GetInt("Music") == 1)
            {
                other.transform.GetChild(0).gameObject.GetComponent<AudioSource>().Play();
            }
            
            movingAsker = movingAsker - ((movingAsker * asker_hasari) / 100);
            askerText.text = movingAsker.ToString();

            other.transform.parent.gameObject.transform.parent.GetComponent<Bolge>().isBombActive = false;
        }
        if (other.name == "North" && UlusAdi.ToString() != "Player" && other.transform.parent.gameObject.transform.parent.GetComponent<Bolge>().isBombActive && other.transform.parent.gameObject.transform.parent.name == target_Bolge.name)
        {
            int asker_hasari = PlayerPrefs.GetInt("BombaYuzde");
            other.transform.GetChild(0).gameObject.SetActive(true);
            other.transform.GetChild(0).gameObject.GetComponent<ParticleSystem>().Play();

            if (PlayerPrefs.GetInt("Music") == 1)
            {
                other.transform.GetChild(0).gameObject.GetComponent<AudioSource>().Play();
            }
            
            movingAsker = movingAsker - ((movingAsker * asker_hasari) / 100);
            askerText.text = movingAsker.ToString();

            other.transform.parent.gameObject.transform.parent.GetComponent<Bolge>().isBombActive = false;
        }
    }
}
