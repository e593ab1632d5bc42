using UnityEngine;

/// <summary>
/// Restores the starting rotation after every frame's updates, so parent turning such as LookAt
/// does not rotate this object.
/// </summary>
public class RotationKoru : MonoBehaviour
{

    Quaternion iniRot;

    // Start is called before the first frame update
    void Start()
    {
        iniRot = transform.rotation;
    }

    // Update is called once per frame
    void LateUpdate()
    {
        transform.rotation = iniRot;
    }
}
