using UnityEngine;

/// <summary>
/// The selection and hover overrides are empty, so these units react to neither.
/// </summary>
public class Units : SelectableUnit
{
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }
    public override void OnBeginSelection()
    {
        
    }
    public override void OnEndSelection()
    {
    }

    public override void OnBeginHover()
    {
    }

    public override void OnEndHover()
    {
    }
}
