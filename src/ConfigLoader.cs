using UnityEngine;
using System;
using System.Collections.Generic;

/// <summary>
/// Reads card, reward, text and limit settings out of a keyed source through the SettingsReader
/// helpers and exposes them as read-only properties that only Bind assigns.
/// </summary>
public class ConfigLoader : SettingsReader {
    [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
    private List<CardData3> records;
    [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
    private List<GameDataRecord> rewards;
    [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
    private string text;
    [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
    private int count;
    [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
    private int index;
    [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
    private bool flag;

    public ConfigLoader(object source) : base(source) {
    }

    public ConfigLoader() {
    }

    public List<CardData3> Records {
        get {
            return this.records;
        }
        private set {
            this.records = value;
        }
    }

    public int Index {
        get {
            return this.index;
        }
        private set {
            this.index = value;
        }
    }

    public List<GameDataRecord> Rewards {
        get {
            return this.rewards;
        }
        private set {
            this.rewards = value;
        }
    }

    public string Text {
        get {
            return this.text;
        }
        private set {
            this.text = value;
        }
    }

    public int Count {
        get {
            return this.count;
        }
        private set {
            this.count = value;
        }
    }

    public bool Flag {
        get {
            return this.flag;
        }
        private set {
            this.flag = value;
        }
    }

    public override void Bind(object source) {
        base.Bind(source);
        // Every read happens after base.Bind has received the new source.
        this.Records = this.ReadObjectList<CardData3>("getCard", null);
        // Count is capped at 2: five cards give 2, while one card or an empty list gives 1. A null
        // list leaves Count at its previous value.
        if (this.Records != null) {
            if (this.Records.Count >= 2) {
                this.Count = 2;
            } else {
                this.Count = 1;
            }
        }
        // Index and Flag are read only when their keys exist; otherwise they keep their earlier
        // values, which is 0 or false on a fresh instance.
        if (this.IsKeyPresent("limit_add_max_level")) {
            this.Index = this.ReadValue<int>("limit_add_max_level");
        }
        this.Rewards = this.ReadObjectList<GameDataRecord>("rewardList", null);
        // Unlike Index and Flag, Text is read without a presence check.
        this.Text = this.ReadValue<string>("present_text");
        if (this.IsKeyPresent("limitFlg")) {
            // Any nonzero value counts as true, so 3 gives true and only 0 gives false.
            this.Flag = this.ReadValue<int>("limitFlg") == 0 ? false : true;
        }
    }

    /// <summary>
    /// Its values 1 and 2 are the same numbers Bind assigns to Count.
    /// </summary>
    public enum PlayMode : int {
        Single = 1,
        Multi = 2,
    }
}
