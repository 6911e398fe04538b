using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Record holding a union id and character correlation list; both are set only inside Bind, since
/// their setters are private.
/// </summary>
public class MasterDataRecord3 : SettingsReader
{
    private uint unionId;

    private System.Collections.Generic.List<CharaCorrelationData> charaList;

    public override void Bind(object source)
    {
        // Base fields bind first, then this record reads its two keys from the same source.
        base.Bind(source);
        UnionId = this.ReadValue<uint>("mst_union_id");
        CharaList = this.ReadObjectList<CharaCorrelationData>("charaList", null);
    }
    
    public uint UnionId
    {
        get
        {
            return this.unionId;
        }
        private set
        {
            this.unionId = value;
        }
    }
    
    public System.Collections.Generic.List<CharaCorrelationData> CharaList
    {
        get
        {
            return this.charaList;
        }
        private set
        {
            this.charaList = value;
        }
    }

    public MasterDataRecord3(object source)
        : base(source)
    {
    }

    /// <summary>
    /// Leaves the id at zero and the list null until Bind runs.
    /// </summary>
    public MasterDataRecord3()
    {
    }
}
