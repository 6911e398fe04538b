/*
 * Fills the profile page from a server response and handles the result of a name or nickname
 * change, both as coroutines on the menu. GetProfilePageInfo wraps the response in UserProfile and
 * shows either the friend panel or the user's own panel, depending on ProfileType. It then loads
 * the deck card list and the avatar card sprite, runs the name checks and fades the screen in.
 * ShowNameChangeRoutine stores the returned name or nickname in UserSession and the user store,
 * waits for the KIDFNONDIHJ callback, re-runs the matching check and shows a confirm popup.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public partial class ProfilePageMenu : BaseMenu
{
    private IEnumerator GetProfilePageInfo(object objVal)
    {
        // On null input no field is filled, but the fade-in at the end still runs.
        var sendData = objVal != null ? new UserProfile(objVal) : null;
        if (sendData != null)
        {
            // A fresh list is made on each load, and the avatar sprite callback below appends the
            // loaded id to it.
            LoadedCardIds = new List<ulong>();
            if (ProfileType == ProfileMode.Friend)
            {
                // 친구
                TargetFriendCode = sendData.UserName;
                m_FriendProfileUI.m_UserNameLbl.text = sendData.UserName;

                UpdateFriendTypeIcon(sendData.FriendType);

                m_FriendProfileUI.m_UserLevelLbl.text = sendData.Level.ToString();
                m_FriendProfileUI.m_LastLoginLbl.text = sendData.LastLoginText;

                ApplyFollowState(sendData.FriendType);

                m_FriendProfileObj.SetActive(true);
                m_UserProfileObj.SetActive(false);
            }
            else
            {
                // 유저
                m_UserProfileUI.m_UserLevelLbl.text = sendData.Level.ToString();
                m_UserProfileUI.m_LastLoginLbl.text = sendData.LastLoginText;

                if (!string.IsNullOrEmpty(sendData.Birthday))
                {
                    m_UserProfileUI.m_UserBirthDayLbl.text = UserSession.FormatMonthDay(sendData.Birthday);
                }

                m_UserProfileUI.m_UserNameInput.text = sendData.UserName;
                m_UserProfileUI.m_UserNickNameInput.text = sendData.Nickname;

                m_FriendProfileObj.SetActive(false);
                m_UserProfileObj.SetActive(true);
            }

            // The "#,0" format adds group separators and drops decimals, so 12345 becomes "12,345"
            // in a culture that uses commas.
            m_TotalPowerLbl.text = sendData.Deck.TotalPower.ToString("#,0");

            // The card list routine finishes before the avatar card starts loading.
            yield return CardListRoutine(sendData.Deck.CardIds, sendData.UserId);

            {
                // avata card
                var card = MasterTable<CardMaster>.Get(sendData.CardId.ToString());

                if (card != null)
                {
                    // The sprite is loaded only when a master row exists for the card id, and the
                    // coroutine waits until the loader ends.
                    yield return StartCoroutine(SpriteLoader.LoadSpriteByAddress(sendData.CardId, (id, handle, sprite) =>
                    {
                        m_CardStandTexture.sprite = sprite;
                        LoadedCardIds.Add(id);
                    }));

                    // Rarity 2 gets HiddenOffset, and every other rarity gets ShownOffset.
                    m_CardStandTexture.transform.localPosition = card.CardRare == 2 ? HiddenOffset : ShownOffset;
                }
            }

            // These checks run after the inputs are set, so in the user panel they see the loaded
            // name and nickname.
            OnUserNameValueCheck();
            OnUserNickNameValueCheck();
        }

        // This runs whether or not data was present, and FadeEnabled is cleared only once the
        // fade-in completes.
        ScreenManager.FadeIn(() =>
        {
            ScreenManager.FadeEnabled = false;
        });
    }

    private IEnumerator CloseRoutine()
    {
        // Yields one frame and does nothing else.
        yield return null;
    }

    private IEnumerator ShowNameChangeRoutine(object data, ChangeMode updateType)
    {
        var resData = data != null ? new SettingsReader(data) : null;

        // Nothing happens unless the response holds this key.
        if (resData != null && resData.IsKeyPresent("not found google_id"))
        {
            var backData = new SettingsReader(resData.ReadValue<object>("backData"));

            if (backData != null)
            {
                // This text is passed as the second argument of the confirm popup.
                var errorMessage = TextLocalizer.GetText(TextKeys.TitleKey, string.Empty);

                switch (updateType)
                {
                    case ChangeMode.USERNAME:
                        {
                            UserSession.UserName = backData.ReadValue<string>("&");
                            UserSession.GetUserStore().UserName = backData.ReadValue<string>("000");

                            bool nameChecked = false;
                            // The flag lets the coroutine wait for the callback, and checkOk is
                            // not read.
                            UserSession.KIDFNONDIHJ((checkOk) =>
                            {
                                nameChecked = true;
                            });

                            // Suspends the coroutine until the callback has set the flag.
                            yield return new WaitUntil(() => nameChecked);

                            // change name
                            OnUserNameValueCheck();
                        }
                        break;
                    case ChangeMode.USERNICKNAME:
                        {
                            UserSession.UserNickname = backData.ReadValue<string>("event_type");
                            UserSession.GetUserStore().NickName = backData.ReadValue<string>("open_menu");

                            bool nickNameChecked = false;
                            UserSession.KIDFNONDIHJ((checkOk) =>
                            {
                                nickNameChecked = true;
                            });

                            yield return new WaitUntil(() => nickNameChecked);

                            // change nickname
                            OnUserNickNameValueCheck();
                        }
                        break;
                }

                // The popup is shown for any updateType, including values that have no case above.
                string popupMessage = TextLocalizer.GetText(TextKeys.MessageKey, string.Empty);

                PopupManager.ShowCommonConfirm(popupMessage, errorMessage, null);
            }
        }
    }
}
