using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Maps a number to the digit prefabs that write it, each prefab named after its digit.
/// </summary>
internal class NumericTypography
{
    private GameObject[] _digits;

    public NumericTypography(GameObject[] digits)
    {
        this._digits = digits;
    }

    public List<GameObject> MapToGameObject(int number)
    {
        var slots = new List<GameObject>();
        foreach (var digit in number.ToString())
        {
            slots.Add(System.Array.Find(this._digits, prefab => prefab.name == digit.ToString()));
        }
        return slots;
    }
}
