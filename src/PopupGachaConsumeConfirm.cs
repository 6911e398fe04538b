/*
 * Shows a confirmation popup before a gacha draw that spends items, in one of three layouts:
 * enough items, a billing item short, or an ordinary item short. Open only starts ConfirmRoutine,
 * which resets the frame to the consume layout and resolves the labels. It then fills the chosen
 * mode's parts, waiting for the item sprite in the consume and item-short modes, and only
 * afterwards activates the popup and hands it to the base Open with ClosePopup as the close
 * handler. The buttons record a result and close, and OnDestroy runs the stored callback only for
 * Enter, then releases the sprite by its stored id.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// ガチャ消費確認ポップアップ
/// </summary>
public class PopupGachaConsumeConfirm : PopupBase
{
    /// <summary>ガチャポップアップ種類</summary>
    public enum ConfirmMode
    {
        /// <summary>消費アイテム足りている</summary>
        Consume,
        /// <summary>課金アイテムが足りていない</summary>
        NotEnoughBillingItem,
        /// <summary>アイテムが足りていない</summary>
        NotEnoughItem,
    }

    /// <summary>リザルト結果</summary>
    private enum PopupResult
    {
        /// <summary>閉じる</summary>
        Close,
        /// <summary>使用する</summary>
        Enter
    }

    /// <summary>課金アイテム不足時の本文座標</summary>
	private static readonly Vector3 BillingNotEnoughContentPos = new Vector3(0.0f, 86.0f, 0.0f);
    /// <summary>アイテム不足時の本文座標</summary>
	private static readonly Vector3 NotEnoughItemContentPos = new Vector3(0.0f, 47.0f, 0.0f);
    /// <summary>消費時の外枠の大きさ</summary>
	private static readonly Vector2 ConsumeOutFrameSize = new Vector2(1056.0f, 496.0f);
    /// <summary>消費時の内枠の大きさ</summary>
	private static readonly Vector2 ConsumeInFrameSize = new Vector2(1056.0f, 496.0f);
    /// <summary>消費時のタイトル枠の座標</summary>
	private static readonly Vector3 ConsumeTitleFramePos = new Vector3(0.0f, 219.0f, 0.0f);
    /// <summary>消費時のタイトル枠の大きさ</summary>
	private static readonly Vector2 ConsumeTitleFrameSize = new Vector2(1040.0f, 44.0f);
    /// <summary>消費時の画面タッチオブジェクトの座標</summary>
	private static readonly Vector3 ConsumeTouchScreenPos = new Vector3(0.0f, -277.0f, 0.0f);
    /// <summary>消費時のタイトルテキストの座標</summary>
	private static readonly Vector3 ConsumeTitleTextPos = new Vector3(0.0f, 216.0f, 0.0f);
    /// <summary>消費時の本文座標</summary>
	private static readonly Vector3 ConsumeContentPos = new Vector3(0.0f, 119.0f, 0.0f);
    /// <summary>不足時の外枠の座標</summary>
	private static readonly Vector3 NotEnoughOutFramePos = new Vector3(0.0f, -6.0f, 0.0f);
    /// <summary>不足時の外枠の大きさ</summary>
	private static readonly Vector2 NotEnoughOutFrameSize = new Vector2(960.0f, 408.0f);
    /// <summary>不足時の内枠の座標</summary>
	private static readonly Vector3 NotEnoughInFramePos = new Vector3(0.0f, -6.0f, 0.0f);
    /// <summary>不足時の内枠の大きさ</summary>
	private static readonly Vector2 NotEnoughInFrameSize = new Vector2(960.0f, 408.0f);
    /// <summary>不足時のタイトル枠の座標</summary>
	private static readonly Vector3 NotEnoughTitleFramePos = new Vector3(0.0f, 173.0f, 0.0f);
    /// <summary>不足時のタイトル枠の大きさ</summary>
	private static readonly Vector2 NotEnoughTitleFrameSize = new Vector2(952.0f, 44.0f);
    /// <summary>不足時の画面タッチオブジェクトの座標</summary>
	private static readonly Vector3 NotEnoughTouchScreenPos = new Vector3(0.0f, -240.0f, 0.0f);
    /// <summary>不足時のタイトルテキストの座標</summary>
	private static readonly Vector3 NotEnoughTitleTextPos = new Vector3(0.0f, 170.0f, 0.0f);

    /// <summary>リザルト結果</summary>
	private PopupResult m_Result;
	/// <summary>閉じた時のコールバック</summary>
	private Action m_OnClose;
    /// <summary>本文テキスト</summary>
    [SerializeField]
	private Text m_ContentLbl;
    /// <summary>消費アイテム足りている</summary>
	[SerializeField]
	private GameObject m_ConsumeObj;
    /// <summary>課金アイテムが足りていない</summary>
	[SerializeField]
	private GameObject m_NotBillingItemEnoughObj;
    /// <summary>アイテムが足りていない</summary>
	[SerializeField]
	private GameObject m_NotItemEnoughObj;
    /// <summary>アイテムの所持数</summary>
	[SerializeField]
	private Text m_HaveItemValueLbl;
    /// <summary>アイテムの使用数</summary>
	[SerializeField]
	private Text m_UseItemValueLbl;
    /// <summary>消耗アイテム</summary>
	[SerializeField]
	private Image m_ConsumeItemImg;
    /// <summary>課金アイテム不足時の数</summary>
	[SerializeField]
	private Text m_BillingNotEnoughCountLbl;
    /// <summary>アイテム不足時の数</summary>
	[SerializeField]
	private Text m_NotEnoughCountLbl;
    /// <summary>不足アイテム画像</summary>
	[SerializeField]
	private Image m_NotEnoughItemImg;
    /// <summary>内枠</summary>
	[SerializeField]
	private RectTransform m_InFlame;
    /// <summary>外枠</summary>
	[SerializeField]
	private RectTransform m_OutFlame;
    /// <summary>タイトル枠</summary>
	[SerializeField]
	private RectTransform m_TitleFlame;
    /// <summary>タイトルテキスト</summary>
	[SerializeField]
	private GameObject m_TitleTextObj;
    /// <summary>画面タッチオブジェクト</summary>
	[SerializeField]
	private GameObject m_TouchScreenObj;
    /// <summary>フレーム用パターン</summary>
	[SerializeField]
	private UtilRawImagePattern m_FlameImagePattern;
    /// <summary>バックガード</summary>
	[SerializeField]
	private GameObject m_BackGuard;
    /// <summary>読み込んだアイテム画像</summary>
	private Sprite m_ItemSprite;
    /// <summary>アイテム画像のリソースID</summary>
	private ulong m_ItemResourceId;
    /// <summary>書式:数と単位</summary>
	private const string FormatCount = "{0}{1}";
    /// <summary>書式:数と小さい単位</summary>
	private const string FormatCountWithSmallUnit = "{0}<size=20>{1}</size>";

    /// <summary>
    /// 決定ボタン
    /// </summary>
    public void OnClickYes()
    {
        //SE再生
        SoundManager.PlaySE( 2u, false );

        //使用する
        m_Result = PopupResult.Enter;

        //閉じる
	    Close();
    }

    /// <summary>
    /// 閉じるボタン
    /// </summary>
    public void ClosePopup()
    {
        //SE再生
        SoundManager.PlaySE( 6u, false );

        //閉じる
        m_Result = PopupResult.Close;

        //閉じる
	    Close();
    }

	/// <summary>
	/// 破壊時
	/// </summary>
	protected override void OnDestroy()
	{
        //親の処理を行う
        base.OnDestroy();

        //使用する結果
        if ( m_OnClose != null && m_Result == PopupResult.Enter )
        {
            // Reached only when a callback was given and the yes button set Enter; closing by
            // ClosePopup skips both this flag and the callback, though the sprite release below
            // still runs.
            ScreenManager.FadeEnabled = true;

            //実行
            m_OnClose();
        }

        //アイテム画像を解放
        ReleaseItemSprite();
	}

    /// <summary>
    /// アイテム画像を解放
    /// </summary>
    private void ReleaseItemSprite()
	{
        //アイテム画像のリソースを解放
        SpriteLoader.ReleaseResource( m_ItemResourceId );
	}

	/// <summary>
	/// 開く
	/// </summary>
	public void Open( string popupId , ConfirmMode mode , uint itemId , int useCount , int secondValue , int billingCount , string countSuffix , int kindCode , Action onFinished , string extraText = null , int extraValue = 0 )
	{
		// Returns at once, so the popup is not visible when this call ends; in the consume and
		// item-short modes it appears only after the sprite coroutine finishes. Arguments are
		// routed by mode: secondValue becomes the held count in the consume layout, billingCount
		// serves both the billing-short text and the item-short required count, and extraText and
		// extraValue reach only the consume body text.
		StartCoroutine( ConfirmRoutine( popupId , mode , itemId , useCount , secondValue , billingCount , countSuffix , kindCode , onFinished , extraText , extraValue ) ); 
	}

    /// <summary>
    /// 画像の読み込み
    /// 読み込みが終わるまで待ってから開く
    /// </summary>
    private System.Collections.IEnumerator ConfirmRoutine( string popupId , ConfirmMode mode , uint itemId , int useCount , int secondValue , int billingCount , string countSuffix , int kindCode , Action onFinished , string extraText , int extraValue )
	{
        //消費時の枠の大きさを初期化
        InitConsumeFrame();

        //課金アイテム不足以外はバックガードを表示
        m_BackGuard.SetActive( mode != ConfirmMode.NotEnoughBillingItem );

		//リソース
		string kindLabel = UserSession.MNOFIAHLPCF( ( GachaData3.RewardKind )( kindCode ) );
		// The master is keyed by the id's decimal text, so item 1001 is looked up as "1001"; a
		// missing entry yields null, which every Init method checks before writing the body text.
		ItemMaster itemData = MasterTable<ItemMaster>.Get( itemId.ToString() );
		// The switch below overwrites this; it stays empty only when the item is missing, and is
		// then not shown.
		string itemLabel = string.Empty;

		// The same kindCode is cast to GachaData3.RewardKind above for kindLabel, so one code
		// picks both the unit label on the use count and the item label chosen here.
		switch ( kindCode )
		{
			// Codes 1 and 4 share one localized label and never read itemData, so the master's own
			// item name is not shown for them even when the entry exists.
			case 1:
			case 4:
			{
				itemLabel = TextLocalizer.GetText( TextKeys.NGEPJJJNFEM , string.Empty );
				break;
			}

			// Code 5 has its own localized label, and like codes 1 and 4 it ignores the master
			// entry.
			case 5:
			{
				itemLabel = TextLocalizer.GetText( TextKeys.NLPCPDEIIIB , string.Empty );
				break;
			}

			// Only this path reads a field of itemData; an id the master lacks keeps the empty
			// label, which the Init methods do not show.
			default:
			{
				// The label resolved here becomes argument {0} in each body format of the three
				// Init methods.
				itemLabel = ( itemData != null ) ? itemData.ItemName : string.Empty;
                break;
			}
        }

        //消費アイテム足りている
        if ( mode == ConfirmMode.Consume )
        {
            //通常の初期化処理
			InitConsume( itemData, itemLabel, useCount, countSuffix , extraText , extraValue , secondValue , kindLabel );

            //実行
			yield return StartCoroutine( SpriteLoader.LoadSpriteByToken( itemId, ( resourceId , handle , sprite )=>
			{
				//アイテム画像
				m_ItemSprite = sprite;

				//アイテム画像のリソースID
				m_ItemResourceId = resourceId;
			} ) );

			//消費アイテム画像を設定
			ImageExtensions.SetSprite( m_ConsumeItemImg, m_ItemSprite , false );
		}

        //課金アイテムが足りていない
        if ( mode == ConfirmMode.NotEnoughBillingItem )
        {
            //通常の初期化処理
			InitNotEnoughBillingItem( itemData, itemLabel, billingCount, countSuffix );
        }

        //アイテムが足りていない
        if ( mode == ConfirmMode.NotEnoughItem )
        {
            //通常の初期化処理
			InitNotEnoughItem( itemData, itemLabel );

            //実行
			yield return StartCoroutine( SpriteLoader.LoadSpriteByToken( itemId, ( resourceId , handle , sprite )=>
			{
				//アイテム画像
				m_ItemSprite = sprite;

				//アイテム画像のリソースID
				m_ItemResourceId = resourceId;
			} ) );

			//不足アイテム画像
			ImageExtensions.SetSprite( m_NotEnoughItemImg, m_ItemSprite , false );

			//必要数
			m_NotEnoughCountLbl.text = string.Format( FormatCount , billingCount , countSuffix );
		}

		//終了時のコールバックを設定
		m_OnClose = onFinished;

		//ポップアップを表示
		gameObject.SetActive( true );

		//開く
		Open( popupId, ClosePopup );
	}

    /// <summary>
    /// 消費時の外枠と内枠の大きさを初期化
    /// </summary>
    private void InitConsumeFrame()
    {
        //外枠の座標
        m_OutFlame.transform.localPosition = Vector3.zero;
        //外枠の大きさ
        m_OutFlame.sizeDelta = ConsumeOutFrameSize;

        //内枠の座標
        m_InFlame.transform.localPosition = Vector3.zero;
        //内枠の大きさ
        m_InFlame.sizeDelta = ConsumeInFrameSize;

        //タイトル枠の座標
        m_TitleFlame.transform.localPosition = ConsumeTitleFramePos;
        //タイトル枠の大きさ
        m_TitleFlame.sizeDelta = ConsumeTitleFrameSize;

		//画面タッチオブジェクトの座標
		m_TouchScreenObj.transform.localPosition = ConsumeTouchScreenPos;
		//タイトルテキストの座標
		m_TitleTextObj.transform.localPosition = ConsumeTitleTextPos;

        //本文の座標
        m_ContentLbl.transform.localPosition = ConsumeContentPos;

		//フレーム用パターン
		m_FlameImagePattern.PatternUpdate();
    }

	/// <summary>
	/// 不足時の外枠と内枠の大きさを初期化
	/// </summary>
	private void InitNotEnoughFrame()
	{
		//外枠の座標
		m_OutFlame.transform.localPosition = NotEnoughOutFramePos;
		//外枠の大きさ
		m_OutFlame.sizeDelta = NotEnoughOutFrameSize;
		//内枠の座標
		m_InFlame.transform.localPosition = NotEnoughInFramePos;
		//内枠の大きさ
		m_InFlame.sizeDelta = NotEnoughInFrameSize;
		//タイトル枠の座標
		m_TitleFlame.transform.localPosition = NotEnoughTitleFramePos;
		//タイトル枠の大きさ
		m_TitleFlame.sizeDelta = NotEnoughTitleFrameSize;
		//画面タッチオブジェクトの座標
		m_TouchScreenObj.transform.localPosition = NotEnoughTouchScreenPos;
		//タイトルテキストの座標
		m_TitleTextObj.transform.localPosition = NotEnoughTitleTextPos;

		//フレーム用パターン
		m_FlameImagePattern.PatternUpdate();
	}

    /// <summary>
    /// 消費アイテム足りているの初期化
    /// </summary>
    private void InitConsume( ItemMaster item , string itemName , int useCount , string countSuffix , string extraText , int extraValue , int haveCount , string kindLabel )
    {
		// InitConsume sets no positions or sizes of its own; it depends on InitConsumeFrame, which
		// ConfirmRoutine calls first, to place the body text. The body format receives {0} item
		// label, {1} use count, {2} count suffix, {3} extraText and {4} extraValue. The held count
		// uses "#,0", which groups thousands with the current culture's separator, so 12345
		// becomes "12,345" and 0 stays "0". The use label puts kindLabel, not countSuffix, in
		// small text: 10 with label X gives "10<size=20>X</size>".
		m_ConsumeObj.SetActive( true );

		//アイテムが設定されている
		if ( item != null )
		{
			//アイテムテキスト
			m_ContentLbl.text = string.Format( TextLocalizer.GetText( TextKeys.CHCDBEFEJAC, string.Empty ), itemName, useCount, countSuffix , extraText , extraValue );
		}

		//所持数
		m_HaveItemValueLbl.text = haveCount.ToString( "#,0" );

		//使用数
		m_UseItemValueLbl.text = string.Format( FormatCountWithSmallUnit , useCount , kindLabel );
    }

    /// <summary>
    /// 課金アイテムが足りていないの初期化
    /// </summary>
    private void InitNotEnoughBillingItem( ItemMaster item, string itemName , int billingCount , string countSuffix )
    {
        //不足時の外枠と内枠の大きさを初期化
        InitNotEnoughFrame();

		//本文の座標
		m_ContentLbl.transform.localPosition = BillingNotEnoughContentPos;

		//課金アイテム不足
		m_NotBillingItemEnoughObj.SetActive( true );

		//アイテムが設定されている
		if ( item != null )
		{
			//アイテムテキスト
			m_ContentLbl.text = string.Format( TextLocalizer.GetText( TextKeys.IMJOKMDOFAC , string.Empty ) , itemName );
		}

		// InitNotEnoughFrame leaves the body position alone, unlike InitConsumeFrame, so the body
		// position must be set after that call, as done above, or the consume position would stay.
		// This count line is written even when the item is missing, with billingCount as {0} and
		// countSuffix as {1}.
		m_BillingNotEnoughCountLbl.text = string.Format( TextLocalizer.GetText( TextKeys.AFNELJDLMCH , string.Empty ) , billingCount , countSuffix );
    }

    /// <summary>
    /// アイテムが足りていないの初期化
    /// </summary>
    private void InitNotEnoughItem( ItemMaster item, string itemName )
    {
        //不足時の外枠と内枠の大きさを初期化
        InitNotEnoughFrame();

		//本文の座標
		m_ContentLbl.transform.localPosition = NotEnoughItemContentPos;

		//アイテム不足
		m_NotItemEnoughObj.SetActive( true );

		//アイテムが設定されている
		if ( item != null )
		{
			//種類が4
			if ( item.ItemType == 4u )
			{
				// Both branches use the same template with the item label as {0}; only the second
				// argument changes, and item type 4 gets its own localized phrase here. The
				// required-count label for this mode is filled later in ConfirmRoutine, after the
				// sprite loads, as billingCount followed by countSuffix, so 5 and suffix x give
				// "5x".
				m_ContentLbl.text = string.Format( TextLocalizer.GetText( TextKeys.DPKFCNBHMIL, string.Empty ), itemName, TextLocalizer.GetText( TextKeys.ECHDOLMACAD, string.Empty ) );
			}
			else
			{
				// Every item type other than 4 gets this second phrase as {1}; a missing master
				// entry writes no body text at all.
				m_ContentLbl.text = string.Format( TextLocalizer.GetText( TextKeys.DPKFCNBHMIL, string.Empty ), itemName, TextLocalizer.GetText( TextKeys.DMCBGPNDLEL, string.Empty ) );
			}
		}
    }
}
