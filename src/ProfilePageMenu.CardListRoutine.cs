/*
 * Builds the profile's card list: sizes CardSprites to the unit list, yields to
 * BuildCharaListRoutine, then creates one thumbnail per unit whose click opens card detail.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public partial class ProfilePageMenu : BaseMenu
{
    IEnumerator<object> CardListRoutine(List<uint> unitIds, uint ownerId)
    {
        // Index i here matches unitIds[i].
        CardSprites = new Sprite[unitIds.Count];
        // Icons read CardSprites[i] only after this yield resumes.
        yield return BuildCharaListRoutine(unitIds);
        for (int i = 0; i < unitIds.Count; ++i)
        {
            var icon = Object.Instantiate<BattleCardThum>(m_CardThumnail);
            // Passing false keeps the prefab's local layout instead of its world position.
            icon.transform.SetParent(m_UnitsCardListRoot, false);
            icon.Init(
                CardSprites[i],
                false,
                UserSession.GetCardRare(unitIds[i]),
                unitIds[i],
                ownerId,
                0,
                (receptionNo, listNo) => {  // OpenProfilePage
                    // Returns to ProfilePageMenu.
                    UserSession.OpenCardDetail(
                        receptionNo,
                        listNo,
                        SceneId.ProfilePageMenu,
                        null,
                        null
                    );
                },
				1,
				0,
                null
            );
        }
    }
}
