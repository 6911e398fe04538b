using UnityEngine;

/// <summary>
/// This class renders based on the given sorting layer and order layer, can be edited in-game.
/// </summary>
[RequireComponent(typeof(Renderer))]
[ExecuteInEditMode]
public class SortingLayer : MonoBehaviour {
    [SerializeField]
    private int orderInLayer;

    private Renderer _renderer;

	// Use this for initialization
	void Awake () {
        // Serialized values are pushed through the setters so every Renderer on the object picks
        // them up when the component loads.
        LayerName = layerName;
        OrderInLayer = orderInLayer;
    }

    /// <summary>
    /// Runs on inspector edits in the editor, so changed values reach the renderers without
    /// entering play mode.
    /// </summary>
    private void OnValidate()
    {
        LayerName = layerName;
        OrderInLayer = orderInLayer;
    }

    [SerializeField]
    [LayerName]
    private string layerName = "Default";
    public string LayerName
    {
        get { return layerName; }
        set
        {
            layerName = value;
            // Applies to all Renderers on this object, not just the first one.
            foreach (Renderer r in GetComponents<Renderer>())
                r.sortingLayerName = layerName;
        }
    }
    public int OrderInLayer
    {
        get { return orderInLayer; }
        set
        {
            orderInLayer = value;
            foreach (Renderer r in GetComponents<Renderer>())
                r.sortingOrder = orderInLayer;
        }
    }
}
