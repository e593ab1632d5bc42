using UnityEngine;

/// <summary>
/// A region the player can point at and select; its mouse messages go to the SelectionManager.
/// </summary>
public abstract class SelectableUnit : MonoBehaviour
{
    public bool playerOwned;

    public abstract void OnBeginSelection();
    public abstract void OnEndSelection();
    public abstract void OnBeginHover();
    public abstract void OnEndHover();

    private void OnMouseEnter()
    {
        SelectionManager.instance.BeginHover(this);
    }

    private void OnMouseExit()
    {
        SelectionManager.instance.EndHover(this);
    }

    private void OnMouseDown()
    {
        SelectionManager.instance.Press(this);
    }

    private void OnMouseUp()
    {
        SelectionManager.instance.Release();
    }
}
