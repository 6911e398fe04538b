/// <summary>
/// Shows one card as a UI tile, building its art, name plate, rarity stars, type icons, frame,
/// crest and curve from master-table entries looked up by the card's id. Init or InitSetCoroutine
/// runs InitCoroutine, which loads the card art first and, when a CardMaster entry exists, picks
/// each frame piece from the frame atlas by rarity, then loads the name sprite and sets the crest
/// and curve. Sprite loads report a key through local callbacks, and every key goes into one shared
/// list that is released on destroy. Click and long-click callbacks read the ids stored by Init and
/// CardDetailSetCallback.
/// </summary>
public class CardInfo : UnityEngine.MonoBehaviour {
    [UnityEngine.SerializeField]
    private UnityEngine.UI.Image m_CardImg;

    [UnityEngine.SerializeField]
    private UnityEngine.UI.Image m_FrameImg;

    [UnityEngine.SerializeField]
    private UnityEngine.UI.Image m_TypeColorIcon;

    [UnityEngine.SerializeField]
    private UnityEngine.UI.Image m_EvolvedTypeColorIcon;

    [UnityEngine.SerializeField]
    private UnityEngine.UI.Image m_FamilyCrestIcon;

    [UnityEngine.SerializeField]
    private UnityEngine.UI.Image m_CardNameImg;

    [UnityEngine.SerializeField]
    private UnityEngine.UI.Image m_SCardNameImg;

    [UnityEngine.SerializeField]
    private UnityEngine.UI.Image m_CardCurve;

    [UnityEngine.SerializeField]
    private UnityEngine.UI.Image[] m_RareIcons;

    [UnityEngine.SerializeField]
    private UnityUIAtlas m_CardFrameAtlas;

    [UnityEngine.SerializeField]
    private UnityEngine.GameObject m_DecorationObj;

    [UnityEngine.SerializeField]
    private UtilObjectMove m_UtilObjeveMove;

    [UnityEngine.SerializeField]
    private UnityEngine.UI.Image m_AlbumLabel;

    [UnityEngine.SerializeField]
    private UnityEngine.UI.Image m_BlackOutImage;

    private UnityEngine.Sprite m_CardResource;

    private UnityEngine.Sprite m_CardNameResource;

    private UnityEngine.Sprite m_FamilyCrestResource;

    /// <summary>
    /// A key is added on every load completion, even when the sprite is null, so that each load
    /// handle is still released in OnDestroy.
    /// </summary>
    private System.Collections.Generic.List<ulong> m_CardInfoResourceKey = new System.Collections.Generic.List<ulong>();

    private const string CARD_FRAME_BASE_NAME = "cdf_frame_{0}";

    private const string CARD_CURVE_FRAME_BASE_NAME = "cdf_curve_{0}";

    private const string CARD_CREST_ICON_BASE_NAME = "cdf_icon_corest_{0}_{1}";

    private const string CARD_STAR_ICON_BASE_NAME = "cdf_icon_star_{0}";

    private const string CARD_TYPE_ICON_BASE_NAME = "cdf_icon_type_{0}";

    private const string CARD_TYPE_S_ICON_BASE_NAME = "cdf_icon_type_s_{0}";

    private const string CARD_EVOLUTION_TYPE_ICON_BASE_NAME = "cdf_icon_type_{0}_evolution";

    /// <summary>
    /// D2 and D5 zero-pad the rarity and character id: rarity 5 with CharaId 123 gives
    /// "ca_name_0500123".
    /// </summary>
    private const string CARD_NAME_RESOURCE_NAME = "ca_name_{0:D2}{1:D5}";

    private const string RARE_COLOR_GOLD = "gold";

    private const string RARE_COLOR_SILVER = "silver";

    private const string CARD_CREST_RARE_NAME = "r";

    private const string THREE_DIGIT_FORMAT = "000";

    private System.Action<CardInfo> m_OnClickCallback;

    private System.Action<uint, uint> m_OnLongClickCallback;

    private uint m_CardId;

    private uint m_CardUserId;

    private UnityEngine.UI.Button m_Button;

    private UtilLongPress m_UtilLongPress;

    public uint cardId => m_CardId;

    /// <summary>
    /// Reads the label's enabled flag, so it mirrors the last SetAlbumFlag call.
    /// </summary>
    public bool isAlbum => m_AlbumLabel.enabled;

    /// <summary>
    /// False while InitCoroutine runs and set true only after all its yields finish, so callers can
    /// poll it to wait for a fire-and-forget Init.
    /// </summary>
    public bool isInitialized {get; private set;}

    public UtilObjectMove GetUtilObjectMove => m_UtilObjeveMove;

    public UnityEngine.UI.Button ButtonComponent => m_Button ?? (m_Button = GetComponent<UnityEngine.UI.Button>());

    public UtilLongPress UtilLongPressComponent => m_UtilLongPress ?? (m_UtilLongPress = GetComponent<UtilLongPress>());

    public void SetDecoration(bool isSet) {
        m_DecorationObj.SetActive(isSet);
    }

    /// <summary>
    /// InitCoroutine later overwrites m_CardId with its own id but leaves m_CardUserId as set here.
    /// </summary>
    public void CardDetailSetCallback(uint mstCardId, uint cardUserId, System.Action<uint, uint> onLongClickCallback) {
        m_CardId = mstCardId;
        m_CardUserId = cardUserId;
        m_OnLongClickCallback = onLongClickCallback;
    }

    /// <summary>
    /// Also enables the Button, since the callback is useless while clicks are off.
    /// </summary>
    public void SetClickCallback(System.Action<CardInfo> callback) {
        ButtonComponentSet(true);
        m_OnClickCallback = callback;
    }

    /// <summary>
    /// Does nothing when no callback has been set.
    /// </summary>
    public void OnClick() {
        if (m_OnClickCallback != null) {
            m_OnClickCallback(this);
        }
    }

    public void ButtonComponentSet(bool isEnable) {
        ButtonComponent.enabled = isEnable;
    }

    /// <summary>
    /// Passes whatever ids were last stored by CardDetailSetCallback or InitCoroutine.
    /// </summary>
    public void OnLongClick() {
        if (m_OnLongClickCallback != null) {
            m_OnLongClickCallback(m_CardId, m_CardUserId);
        }
    }

    public void LongCallbackComponentSet(bool isEnable) {
        UtilLongPressComponent.enabled = isEnable;
    }

    public void SetAlbumFlag(bool enable) {
        m_AlbumLabel.enabled = enable;
    }

    /// <summary>
    /// Starts loading without waiting for it; use InitSetCoroutine to yield until it is done.
    /// </summary>
    public void Init(uint mstID, int evoState) {
        StartCoroutine(InitCoroutine(mstID, evoState));
    }

    public System.Collections.IEnumerator InitSetCoroutine(uint mstId, int evoState) {
        yield return StartCoroutine(InitCoroutine(mstId, evoState));
    }

    /// <summary>
    /// The local function runs as the loader's callback and captures this instance, so the sprite
    /// lands on m_CardImg even though loading is asynchronous.
    /// </summary>
    private System.Collections.IEnumerator SetCardResource(uint _mstID) {
        yield return StartCoroutine(SpriteLoader.LoadSpriteByIndex(_mstID, m_OnResourceResult));
        void m_OnResourceResult(ulong currentDownloadKey, ResourceHandle info, UnityEngine.Sprite sprite) {
            {
                if (sprite != null) {
                    ImageExtensions.SetSprite(m_CardImg, sprite, false);
                }
                m_CardInfoResourceKey.Add(currentDownloadKey);
            }
        }
    }

    /// <summary>
    /// If the card has no master entry, nothing is loaded and no key is recorded.
    /// </summary>
    private System.Collections.IEnumerator SetCardNameResource(uint _mstID, int _rare) {
        CardMaster mstCard = MasterTable<CardMaster>.Get(_mstID.ToString());
        if (mstCard != null) {
            System.String resourceName = string.Format(CARD_NAME_RESOURCE_NAME, _rare, mstCard.CharaId);
            yield return StartCoroutine(SpriteLoader.LoadSpriteByName(resourceName, m_OnResourceResult));
        }
        void m_OnResourceResult(ulong currentDownloadKey, ResourceHandle info, UnityEngine.Sprite sprite) {
            {
                if (sprite != null) {
                    ImageExtensions.SetSprite(m_CardNameImg, sprite, false);
                }
                m_CardInfoResourceKey.Add(currentDownloadKey);
            }
        }
    }

    /// <summary>
    /// Looks the sprite up by code rather than by a formatted name, unlike SetCardNameResource.
    /// </summary>
    private System.Collections.IEnumerator SetSCardNameResource(uint _mstID) {
        yield return StartCoroutine(SpriteLoader.LoadSpriteByCode(_mstID, m_OnResourceResult));
        void m_OnResourceResult(ulong currentDownloadKey, ResourceHandle info, UnityEngine.Sprite sprite) {
            {
                if (sprite != null) {
                    ImageExtensions.SetSprite(m_SCardNameImg, sprite, false);
                }
                m_CardInfoResourceKey.Add(currentDownloadKey);
            }
        }
    }

    /// <summary>
    /// The card art is loaded before the master check, so it still appears when no CardMaster entry
    /// exists; only the frame pieces are skipped then.
    /// </summary>
    private System.Collections.IEnumerator InitCoroutine(uint mstID, int evoState) {
        isInitialized = false;
        m_CardId = mstID;
        ButtonComponentSet(true);
        CardMaster mstCard = MasterTable<CardMaster>.Get(mstID.ToString());
        yield return StartCoroutine(SetCardResource(mstID));
        if (mstCard != null) {
            System.String cardCommonResource = string.Empty;
            // Stars are gold for rarity 4 and above and silver below it.
            if (mstCard.CardRare >= 4) {
                cardCommonResource = RARE_COLOR_GOLD;
            }
            else {
                cardCommonResource = RARE_COLOR_SILVER;
            }
            // Each star gets the same sprite and is shown while CardRare - 1 >= i; with CardRare
            // 3, stars 0 to 2 show and the rest hide.
            for (int i = 0; i < m_RareIcons.Length; i ++) {
                ImageExtensions.SetSprite(m_RareIcons[i], m_CardFrameAtlas.GetSprite(string.Format(CARD_STAR_ICON_BASE_NAME, cardCommonResource)), false);
                m_RareIcons[i].gameObject.SetActive((mstCard.CardRare - 1 >= i));
            }
            // Rarity 2 uses the small type icon; the same rarity also hides the frame and crest
            // and swaps in the S name plate below.
            if (mstCard.CardRare == 2) {
                ImageExtensions.SetSprite(m_TypeColorIcon, m_CardFrameAtlas.GetSprite(string.Format(CARD_TYPE_S_ICON_BASE_NAME, FriendTypeText.GetTypeName(mstCard.ElementId))), true);
            }
            else {
                ImageExtensions.SetSprite(m_TypeColorIcon, m_CardFrameAtlas.GetSprite(string.Format(CARD_TYPE_ICON_BASE_NAME, FriendTypeText.GetTypeName(mstCard.ElementId))), true);
            }
            // The evolved icon is shown and filled only when evoState is 2.
            m_EvolvedTypeColorIcon.gameObject.SetActive(evoState == 2);
            if (evoState == 2) {
                ImageExtensions.SetSpriteFromAtlas(m_EvolvedTypeColorIcon, m_CardFrameAtlas, string.Format(CARD_EVOLUTION_TYPE_ICON_BASE_NAME, FriendTypeText.GetTypeName(mstCard.ElementId)), false);
            }
            m_FrameImg.gameObject.SetActive(!(mstCard.CardRare == 2));
            if (mstCard.CardRare != 2) {
                ImageExtensions.SetSprite(m_FrameImg, m_CardFrameAtlas.GetSprite(string.Format(CARD_FRAME_BASE_NAME, FriendTypeText.GetRarityName(mstCard.CardRare))), false);
            }
            m_SCardNameImg.gameObject.SetActive(mstCard.CardRare == 2);
            m_CardNameImg.gameObject.SetActive(!(mstCard.CardRare == 2));
            // Only one of the two name images is active, so only that one gets a sprite load.
            if (mstCard.CardRare == 2) {
                yield return StartCoroutine(SetSCardNameResource(mstID));
            }
            else {
                // Rarity 4 asks for the rarity-5 name sprite, so 4 and 5 share name art; other
                // rarities pass through unchanged.
                yield return StartCoroutine(SetCardNameResource(mstID, mstCard.CardRare == 4 ? 5 : mstCard.CardRare));
            }
            SetCrest(mstCard);
            SetCurve(mstCard);
        }
        // Uses the id rather than the master entry, so a card with id 0 never shows the
        // decoration.
        m_DecorationObj.SetActive(!(mstID == 0u));
        isInitialized = true;
    }

    /// <summary>
    /// Follows card to character to union; if any lookup returns null, the crest stays visible but
    /// keeps whatever sprite it had before.
    /// </summary>
    private void SetCrest(CardMaster _mstCard) {
        m_FamilyCrestIcon.gameObject.SetActive(!(_mstCard.CardRare == 2));
        if (_mstCard.CardRare != 2) {
            CharacterMaster mstCardBond = MasterTable<CharacterMaster>.Get(_mstCard.CharaId.ToString());
            if (mstCardBond != null) {
                UnionMaster mstCrest = MasterTable<UnionMaster>.Get(mstCardBond.UnionId.ToString());
                if (mstCrest != null) {
                    // Rarity 4 uses the fixed "r" segment instead of its rarity name, and the
                    // union id is padded to three digits, so 7 becomes "007".
                    if (_mstCard.CardRare == 4) {
                        ImageExtensions.SetSprite(m_FamilyCrestIcon, m_CardFrameAtlas.GetSprite(string.Format(CARD_CREST_ICON_BASE_NAME, CARD_CREST_RARE_NAME, mstCrest.UnionId.ToString(THREE_DIGIT_FORMAT))), false);
                    }
                    else {
                        ImageExtensions.SetSprite(m_FamilyCrestIcon, m_CardFrameAtlas.GetSprite(string.Format(CARD_CREST_ICON_BASE_NAME, FriendTypeText.GetRarityName(_mstCard.CardRare), mstCrest.UnionId.ToString(THREE_DIGIT_FORMAT))), false);
                    }
                }
            }
        }
    }

    private void SetCurve(CardMaster _mstCard) {
        // The curve shows only for rarities 4 and 5 and gets its sprite only in those cases.
        m_CardCurve.gameObject.SetActive(_mstCard.CardRare == 4 || _mstCard.CardRare == 5);
        if (_mstCard.CardRare == 4 || _mstCard.CardRare == 5) {
            ImageExtensions.SetSprite(m_CardCurve, m_CardFrameAtlas.GetSprite(string.Format(CARD_CURVE_FRAME_BASE_NAME, FriendTypeText.GetRarityName(_mstCard.CardRare))), false);
        }
    }

    /// <summary>
    /// Releases each key recorded by every load made since this component was created, across all
    /// Init calls.
    /// </summary>
    private void ResourceRelease() {
        for (int i = 0; i < m_CardInfoResourceKey.Count; i ++) {
            SpriteLoader.ReleaseResource(m_CardInfoResourceKey[i]);
        }
    }

    private void OnDestroy() {
        ResourceRelease();
    }

    /// <summary>
    /// The color is applied even when isOn is false, so it is already in place when the overlay is
    /// next shown.
    /// </summary>
    public void SetBlackout(UnityEngine.Color color, bool isOn = true) {
        m_BlackOutImage.color = color;
        m_BlackOutImage.gameObject.SetActive(isOn);
    }
}
