/*
 * Fills a popup with the missions of the model's area and each slot's flag image, then closes it
 * with a sound on the enter callback.
 */
using System.Collections.Generic;
using UnityEngine;

public class PopupBattleMissionDic : PopupBase
{
    [SerializeField]
    private UnityEngine.UI.Text[] m_MissionText;
    [SerializeField]
    private UnityEngine.UI.Image[] m_MissionImage;
    [SerializeField]
    private UnityUIAtlas m_Atlas;

    public void Open(string title, ScreenModel model)
    {
        base.gameObject.SetActive(true);
        Open(title, new System.Action(OnEnter));
        List<AreaMissionMaster> missions = AreaMissionMaster.FindByArea(model.AreaId);
        for (int i = 0; i < m_MissionText.Length; i++)
        {
            // No missions leaves texts unchanged; otherwise slots past the count are blanked.
            if (missions != null && missions.Count > 0)
            {
                string text = string.Empty;
                if (missions.Count > i)
                {
                    text = FriendTypeText.GetText(missions[i]);
                }
                m_MissionText[i].text = text;
            }
            // Runs for every slot, so Flags and m_MissionImage need at least m_MissionText.Length
            // entries.
            m_MissionImage[i].enabled = model.Flags[i];
        }
    }
    public void OnEnter()
    {
        SoundManager.PlaySE(6u, false);
        Close();
    }
}
