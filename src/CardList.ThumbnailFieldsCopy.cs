/*
 * Keeps per-card thumbnail handles and card data for a list view, and requests that its object
 * survive scene loads. SetCardParamList rebuilds the handle list and starts one sprite-loading
 * coroutine per entry. Each loaded sprite goes into m_CardThumnails at its entry's position, and
 * its resource key is collected. ThumnailUpdateEvent is raised after the loads are started.
 * RegistAndGetCardData gets a card's data from the cache or from a server response, stores it in
 * m_CardDataList, and then tells each filled grid cell to refresh.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using System.Collections.Generic;
using System;

public partial class CardList : MonoBehaviour
{
    /// <summary>
    /// Provides the card data cache that DoRegistCardData checks and writes.
    /// </summary>
    CardListFoundation m_CardListFoundation = new CardListFoundation();

    /// <summary>
    /// Keyed by card id and filled with Add, so registering the same id twice throws.
    /// </summary>
    public Dictionary<ulong, CardData>  m_CardDataList = new Dictionary<ulong, CardData>();
	public List<ResourceHandle>     m_CardParamList        = new List<ResourceHandle>();
	/// <summary>
	/// Indexed by position in m_CardParamList, so it needs at least that many slots before loading
	/// starts.
	/// </summary>
	public Sprite[]                 m_CardThumnails;
    /// <summary>
    /// Keys are appended in the order the loads complete, not in list order.
    /// </summary>
    public List<ulong>              m_CardListThumResourceKeyList = new List<ulong>();
	public bool                     HideErrorMessage = false;

    public event Action              ThumnailUpdateEvent;

    /// <summary>
    /// Makes the DontDestroyOnLoad request only once per instance.
    /// </summary>
    bool IsInitiarized = false;
    void Awake()
    {
        if (IsInitiarized == false)
        {
            IsInitiarized = true;
            JOJAGNBELIP.AHPBBBMMPKD(() => {
                DontDestroyOnLoad(this.gameObject);
            });
        }
    }


    /// <summary>
    /// Each handle is numbered by its position, so entry 3 gets index 3 and its sprite lands in
    /// m_CardThumnails[3]. cardParams must be non-empty, because the first entry is read directly.
    /// </summary>
    public void SetCardParamList(List<KMDKDALIOKC> cardParams)
	{
		m_CardParamList.Clear();
		var index_ = 0;
		foreach (var m_CardThumnailParam_ in cardParams)
		{
			var param_ = new ResourceHandle();
			param_.GJBLPFBLJOI(m_CardThumnailParam_);
			param_.APDHOGKCAPN = (uint)index_;
			m_CardParamList.Add(param_);
			index_++;
		}
       
       
		// Thumnailの読み込み
		StartCoroutine(SpriteLoader.LoadSpriteByTag(m_CardParamList[0].APIBBMNFNDC, (resourceKey_, handle_, sprite_) =>
        {
            m_CardThumnails[0] = sprite_;
            m_CardListThumResourceKeyList.Add(resourceKey_);
        })); // 先頭だけ優先的に読み込む
        // Raised once the first load has been started, not when its sprite has arrived.
        if (ThumnailUpdateEvent != null) ThumnailUpdateEvent();

        for (var i_ = 1; i_ < m_CardParamList.Count; i_++)
		{
            // Copied on each iteration so that each callback writes to its own slot instead of the
            // final loop value.
            int IndexNum = i_;
            StartCoroutine(SpriteLoader.LoadSpriteByTag(m_CardParamList[IndexNum].APIBBMNFNDC, (resourceKey_, handle_, sprite_) =>
            {
                m_CardThumnails[IndexNum] = sprite_;
                m_CardListThumResourceKeyList.Add(resourceKey_);
            }));
        }
        if (ThumnailUpdateEvent != null) ThumnailUpdateEvent();
    }

    /// <summary>
    /// Loads thumbnails one at a time from firstIndex, waiting for each before starting the next,
    /// and raises ThumnailUpdateEvent after the last.
    /// </summary>
    IEnumerator LoadThumnailsFrom(int firstIndex)
    {
        for (var index_ = firstIndex; index_ < m_CardParamList.Count; index_++)
        {
            yield return StartCoroutine(SpriteLoader.LoadSpriteByTag(m_CardParamList[index_].APIBBMNFNDC, (resourceKey_, handle_, sprite_) =>
            {
                m_CardThumnails[index_] = sprite_;
                m_CardListThumResourceKeyList.Add(resourceKey_);
            }));
        }
        if (ThumnailUpdateEvent != null) ThumnailUpdateEvent();
    }

    public bool IsCardParamListLoaded
    {
        get
        {
            // True as soon as SetCardParamList has added any entry, whether or not any sprites
            // have loaded.
            return m_CardParamList.Count > 0;
        }
    }

    public void RegistAndGetCardData(ulong cardId)
    {
        // Zero is treated as no card and is ignored.
        if (cardId == 0)
        {
            return;
        }

        DoRegistCardData(cardId, () =>
        {
            ApplyCardDataToGrid();
        });
    }

    /// <summary>
    /// Asks each cell currently filled in this object's grid to refresh from the stored card data.
    /// </summary>
    public void ApplyCardDataToGrid()
    {
        var Grid_ = this.GetComponent<GridExtention>();
        foreach (var CardThum_ in Grid_.FilledDataList)
        {
            CardThum_.GetComponent<CardListThumnailHandler>().ApplyNewData();
        }
    }

    public void DoRegistCardData(ulong cardId, Action CompleteAction)
    {
        // キャッシュチェック - メモリ＆ファイル
        if (m_CardListFoundation.HasFileCacheWithUnityAssetCache(cardId))
        {
            // A cache hit completes synchronously, so CompleteAction runs before DoRegistCardData
            // returns.
            m_CardDataList.Add(cardId, 
                                 m_CardListFoundation.GetCardDataCache(cardId));
            if (null != CompleteAction)
            {
                CompleteAction();
            }
        }
        else
        {
            // On a cache miss the data is requested from the server, and CompleteAction runs
            // inside the response callback.
            G2.JGGEOFEOIPG.LMGADKNDHNJ(JACGLMMJIBC.BMLJBIALLEK(), cardId, (response) =>
            {
                var body_ = response.HEJDBEJIGAA_;
                var result_ = body_.BLMIGIOJCIN.EFKFMPLHILN_(0);
                // Any status other than 3037 throws, and CompleteAction is not called.
                if (result_.CHFLDPDEKOJ_.SFHLGFHFKHA_.KAIBHMCAABL_ != 3037)
                    throw new Exception("UnexpectedServerError");

                var dataType = result_.HAJFMCKDPGH;
                var decoder_ = NJHPLMJBDEJ.JLONGJMFEMK_.EHGCPFOIJGG_;
                var items_ = new List<object>(decoder_.APKKCNBIKGD(result_.BALFDCFBOFK));
                var firstItem_ = AHOABOLMKMO.PMIHJLBAAHL(items_[0]);
                string cardText_ = null;
                // dataType picks the text source. A value of 0 reads the text from the first
                // decoded item, 1 reads it from the second, and any other value throws.
                if (dataType == 0)
                {
                	cardText_ = firstItem_.ADJIEDOLCKH();
                }
                else if (dataType == 1)
                {
                	cardText_ = decoder_.LBHFLHDBDIC(items_[1]).TIMIOMHNFHC();
                }
                else
                {
                	throw new Exception("UnexpectedServerError");
                }

                var cardData_ = GIKBHIBFABD.CAJPKFFEBOJ_.GDFCIFDCNFG_(
                    cardId,
                    cardText_,
                    string.Format("ステータス情報取得に失敗({0})", cardId));

                // A failed deserialization is only logged. Nothing is cached or stored, but
                // CompleteAction still runs.
                if (cardData_ == null)
                {
                	Debug.Log("CardDataDeserializer error id:" + cardId);
                }
                else
                {
                    // データを生成したらリストに格納して再度表示更新 
                    m_CardListFoundation.SaveCardDataCache(cardId, cardData_);
                    m_CardDataList.Add(cardId, cardData_);
                    // If an entry exists for this card id, one of its fields is refreshed from the
                    // new data.
                    var MetaDataInHand_ = BOOFGOOMKDO_.DFLKNJMGDCL.BOOFGOOMKDO_(cardId);
                    if (MetaDataInHand_ != null)
                    {
                        MetaDataInHand_.APCKMLHOLFD = cardData_.LHCOAFBJIIH_();
                    }
                }

                if (null != CompleteAction)
                {
                    CompleteAction();
                }
            });
        }
    }
}
