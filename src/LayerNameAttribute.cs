/*
 * An empty marker attribute, applied to SortingLayer's serialized layerName string field.
 */
using UnityEngine;

internal class LayerNameAttribute : PropertyAttribute {
    public LayerNameAttribute() {
    }
}
