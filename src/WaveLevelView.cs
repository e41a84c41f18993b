/*
 * Shows a level number as a row of instantiated prefabs loaded from the Resources folder
 * wave/numerics, replacing whatever row it showed before.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Collections;

internal class WaveLevelView : MonoBehaviour {
  private List<GameObject> _numerics = new List<GameObject>();
  public float Margin;
  public float Kerning;

  public void Show (int level) {
    StartCoroutine(Write(new NumericTypography(Resources.LoadAll<GameObject>("wave/numerics")).MapToGameObject(level)));
  }

  private IEnumerator Write(List<GameObject> NumericSlot) {
    foreach (var item in _numerics) Destroy(item);
    _numerics.Clear();
    for (int i = 0; i < NumericSlot.Count; i++) {
      var numeric = Instantiate(NumericSlot[i]);
      _numerics.Add(numeric);
      // Each item sits Margin + Kerning × i along x from this object: with Margin 1 and Kerning
      // 0.5, the third item is at +2.
      numeric.GetComponent<Transform>().position = this.GetComponent<Transform>().position + new Vector3(Margin + Kerning * i, 0, 0);
    }
    yield return null;
  }
}
