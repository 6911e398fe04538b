using UnityEngine;
using UnityEngine.UI;
using System;

/// <summary>
/// Holds one story rank reward entry read from a SettingsReader. Every property has a private
/// setter and only the constructor assigns them, so an instance does not change after it is built.
/// </summary>
public class StoryRankReward {
    private ulong rank;

    private ulong point;

    private ulong nextRewardNecessaryPoint;

    /// <summary>
    /// This is signed, unlike the unsigned present value and count read with it.
    /// </summary>
    private Int32 presentType;

    private UInt32 presentValue;

    private UInt32 presentCount;

    private Boolean receiveRewardFlag;

    private UInt32 storyId;

    /// <summary>
    /// Each value is looked up by a string key that must match the source data exactly. Some keys
    /// differ from the property names, such as "storyID" and "receiveRewardFlg".
    /// </summary>
    public StoryRankReward(SettingsReader reader) {
        Rank = reader.ReadValue<UInt64>("rank");
        Point = reader.ReadValue<UInt64>("point");
        NextRewardNecessaryPoint = reader.ReadValue<UInt64>("nextRewardNecessaryPoint");
        PresentType = reader.ReadValue<Int32>("presentType");
        PresentValue = reader.ReadValue<UInt32>("presentValue");
        PresentCount = reader.ReadValue<UInt32>("presentCount");
        // Unlike every other field, the flag comes from IsHidden on its key, not from ReadValue.
        ReceiveRewardFlag = reader.IsHidden("receiveRewardFlg");
        StoryId = reader.ReadValue<UInt32>("storyID");
    }

    public UInt64 Rank {
        get { return rank; }
        private set { rank = value; }
    }

    public UInt64 Point {
        get { return point; }
        private set { point = value; }
    }

    public UInt64 NextRewardNecessaryPoint {
        get { return nextRewardNecessaryPoint; }
        private set { nextRewardNecessaryPoint = value; }
    }

    public Int32 PresentType {
        get { return presentType; }
        private set { presentType = value; }
    }

    public UInt32 PresentValue {
        get { return presentValue; }
        private set { presentValue = value; }
    }

    public UInt32 PresentCount {
        get { return presentCount; }
        private set { presentCount = value; }
    }

    public Boolean ReceiveRewardFlag {
        get { return receiveRewardFlag; }
        private set { receiveRewardFlag = value; }
    }

    public UInt32 StoryId {
        get { return storyId; }
        private set { storyId = value; }
    }
}
