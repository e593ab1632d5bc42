using UnityEngine;
using UnityEngine.UI;

public class GoldUI : MonoBehaviour
{
    public Text goldText;
    // Start is called before the first frame update
    void Start()
    {
        goldText.text = PlayerPrefs.GetInt("Gold").ToString();
    }

    // Update is called once per frame
    void Update()
    {
        // Re-read every frame so rewards and purchases written to PlayerPrefs show up without any
        // callback.
        goldText.text = PlayerPrefs.GetInt("Gold").ToString();
    }
}
