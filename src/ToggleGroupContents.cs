/*
 * Collects child ToggleContents, sorts them by Id, switches one on and relays each child's change
 * callback through ToggleChanged.
 */
#pragma warning disable
using System;
using UnityEngine;

public class ToggleGroupContents : MonoBehaviour
{
    #region Define
    public event Action<bool, bool, int> ToggleChanged;
    #endregion
    #region SerializeField
    [Header("--非アクティブオブジェクトも含めるか")]
    [SerializeField]
    bool m_IncludeInactive = true;
    #endregion
    #region Field
    ToggleContents[] todos = null;
    #endregion

    #region Property
    public int ToggleTotal { get { return Contents.Length; } }
    /// <summary>
    /// First access builds the list with index 0, which also switches the first toggle on.
    /// </summary>
    public ToggleContents[] Contents { get { if (todos == null) ResetChildReference(0); return todos; } set { todos = value; } }
    #endregion
    #region Function
    void Start()
    {
        if (todos == null) ResetChildReference();
    }

    public void ResetChildReference(uint initToggleID = 0)
    {
        todos = GetComponentsInChildren<ToggleContents>(m_IncludeInactive);
        if (todos == null) return;
        ToggleContents[] allTodos = todos;

        Array.Sort(allTodos, (a, b) => a.Id - b.Id);
        // An out-of-range index returns before Init, so no callbacks get relayed.
        if (initToggleID >= todos.Length) return;
        todos[initToggleID].ToggleComponent.isOn = true;
        for (int i = 0; i < todos.Length; i++)
        {
            todos[i].Init(delegate (bool isOn, bool isChenge, int id) { if (ToggleChanged != null) ToggleChanged(isOn, isChenge, id); });
        }
    }

    public int GetOnToggleID()
    {
        // Returns the position in the sorted array, not the Id, or -1 when none is on.
        for (int i = 0; i < Contents.Length; i++)
        {
            if (Contents[i].ToggleComponent.isOn) return i;
        }
        return -1;
    }
    #endregion

    #region public function
    public ToggleContents GetContent(int idx) { return Contents[idx]; }
    #endregion
}
