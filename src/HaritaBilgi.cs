/*
 * Holds inspector-set arrays of names, sprites and starting transforms, and has no behaviour.
 */
using UnityEngine;

public class HaritaBilgi : MonoBehaviour {
    public string[] Isımler;
    public Sprite[] Resimler;
    public Transform[] Baslangiclar;
}
