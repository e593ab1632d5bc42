using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Holds the selected regions. A click on a player region toggles it; pressing on one region and
/// releasing over another sends the selection there.
/// </summary>
public class SelectionManager : MonoBehaviour
{
    public static SelectionManager instance;

    List<SelectableUnit> selected = new List<SelectableUnit>();
    SelectableUnit hovered;
    SelectableUnit pressed;

    private void Awake()
    {
        if (instance == null)
            instance = this;
    }

    public GameObject[] GetSelectedObjects()
    {
        GameObject[] objects = new GameObject[selected.Count];
        for (int i = 0; i < selected.Count; i++)
        {
            objects[i] = selected[i].gameObject;
        }
        return objects;
    }

    public void BeginHover(SelectableUnit unit)
    {
        hovered = unit;
        unit.OnBeginHover();
    }

    public void EndHover(SelectableUnit unit)
    {
        if (hovered == unit)
            hovered = null;
        unit.OnEndHover();
    }

    public void Press(SelectableUnit unit)
    {
        pressed = unit;
    }

    /// <summary>
    /// Unity sends OnMouseUp to the pressed region, so the release point is the hovered one.
    /// </summary>
    public void Release()
    {
        if (hovered == pressed)
        {
            if (pressed.playerOwned)
                Toggle(pressed);
        }
        else if (hovered != null && selected.Count > 0)
        {
            Send(hovered);
        }
        pressed = null;
    }

    void Toggle(SelectableUnit unit)
    {
        if (selected.Remove(unit))
        {
            unit.OnEndSelection();
        }
        else
        {
            selected.Add(unit);
            unit.OnBeginSelection();
        }
    }

    void Send(SelectableUnit target)
    {
        // HareketScript reads SelectControl's copy, so it must hold this selection.
        SelectControl.instance.selected = GetSelectedObjects();
        if (target.playerOwned)
        {
            HareketScript.instance.Hareket_Et_Yardim(target);
        }
        else
        {
            HareketScript.instance.Hareket_Et(target);
        }
        foreach (SelectableUnit unit in selected)
        {
            unit.OnEndSelection();
        }
        selected.Clear();
    }
}
