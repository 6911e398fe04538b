/*
 * Drives one slot that holds how many perfumes of one category go into the processing step. The
 * count is shown as three digit images. Init stores the use count, sprites and callbacks, then
 * resets the count to zero. OnTransfer raises the fire particle's order through a callback and
 * opens a slider popup, passing CountUpdate as its result handler. CountUpdate stores the new
 * count, redraws the three digits, lowers the particle order again and asks the owner to recheck
 * its button. Separate methods let the owner set sorting orders on the fire particle and on the
 * break particle children.
 */
using UnityEngine;
using System;
using UnityEngine.UI;

public class SkinShipTransferPerfumeItem : MonoBehaviour
{
    // ===========================================================
    // Constants
    private const int PARTICLE_SORT_ORDER = 200;    //パーティクル（炎）のオーダーレイヤー
    private const int PARTICLE_SORT_ORDER_BACK = 1; //パーティクル（炎）のオーダーレイヤー変更後
    private const int ONE_DIGIT_VALUE = 1;          //1桁の計算用
    private const int TWO_DIGIT_VALUE = 2;          //2桁の計算用
    private const int THREE_DIGIT_VALUE = 3;        //3桁の計算用
    // ===========================================================
    // Fields
    [SerializeField]
    private int m_CategoryNum = default(int);                   //どのカテゴリか判断するため

    [SerializeField]
    private Image m_OneDigitImg = null;							//１桁

    [SerializeField]
    private Image m_TwoDigitImg = null;							//２桁

    [SerializeField]
    private Image m_ThreeDigitImg = null;						//３桁

    [SerializeField]
    private ParticleSystem m_Particle = null;                   //パーティクル

    [SerializeField]
    private GameObject m_StoneObj = null;                       //RawImage（石）

    [SerializeField]
    private GameObject m_AnimStoneObj = null;                   //RawImageの子供合成後の石を置く

    [SerializeField]
    private Transform m_BreakParticleRoot = null;              //粒子専用の親

    [SerializeField]
    private Animator m_Anim = null;                            //石を置くための親アニメーター

    /// <summary>
    /// Indexed directly by digit value, so it needs an entry for every value GetOneDigitNumber can
    /// return; CountReset needs at least index 0.
    /// </summary>
    private Sprite[] m_DigitSprites = null;			   		//デジットスプライト

    /// <summary>
    /// Passed unchanged to the slider popup together with the current Count.
    /// </summary>
    private int m_UseCount = default(int);                      //使用数

    private Action m_SkinShipBtnCheckCallback = null;            //コールバックでボタンのチェック

    private Action<bool> m_ParticleOrderChangeCallback = null;  //コールバックでパーティクル（炎）のオーダーレイヤー変更用

    // ===========================================================
    // Properties
    /// <summary>
    /// 格納した数値
    /// </summary>
    public int Count
    {
        get; private set;
    }

    public GameObject GetStoneObj
    {
        get { return m_StoneObj; }
    }

    public GameObject GetAnimStoneObj
    {
        get { return m_AnimStoneObj; }
    }

    // ===========================================================
    // Start
    /// <param name="useCount">使用数</param>
    /// <param name="SkinShipBtnCheckCallback">格納したカウンターをチェックするコールバック</param>
    /// <param name="digitSprites">デジット用スプライト</param>
    /// <param name="particleOrderChangeCallback">親子関係、パーティクル（炎）のオーダーレイヤー切り替えため</param>
    public void Init(int useCount, Action SkinShipBtnCheckCallback
        , Sprite[] digitSprites, Action<bool> particleOrderChangeCallback)
    {
        m_UseCount = useCount;
        m_SkinShipBtnCheckCallback = SkinShipBtnCheckCallback;
        m_ParticleOrderChangeCallback = particleOrderChangeCallback;
        m_DigitSprites = digitSprites;

        // Resets Count to zero, which also runs the button check once with the empty count.
        CountReset();
    }

    // ===========================================================
    // Methods
    public void AnimEnabled()
    {
        m_Anim.enabled = true;
    }

    private void CountReset()
    {
        Count = 0;

        // All three digit images show sprite 0, matching Count = 0.
        ImageExtensions.SetSprite(m_OneDigitImg, m_DigitSprites[0], false);
        ImageExtensions.SetSprite(m_TwoDigitImg, m_DigitSprites[0], false);
        ImageExtensions.SetSprite(m_ThreeDigitImg, m_DigitSprites[0], false);

        if (m_SkinShipBtnCheckCallback != null)
        {
            m_SkinShipBtnCheckCallback(); //加工場に入れるボタンのカウンターチェック
        }
    }

    /// <summary>
    /// 加工場に使う香水を入れるボタン
    /// </summary>
    public void OnTransfer()
    {
        SoundManager.PlaySE(SoundManager.SE.SE_WIN, false);

        if (m_ParticleOrderChangeCallback != null)
        {
            // Raises the fire particle's order before the popup opens; CountUpdate passes false to
            // undo this.
            m_ParticleOrderChangeCallback(true); //親子関係をする前にパーティクルをレイヤー変更しておく
        }

        // CountUpdate is registered as the handler that receives the count the player picks.
        PopupTransferPerfumeSlider sp = PopupManager.ShowSkinShipPerfumeSlider(TextLocalizer.GetText(TextKeys.CHOOSE, string.Empty),
            m_CategoryNum, m_UseCount, Count, m_DigitSprites, CountUpdate);
        if (TutorialManager.IsTutorialPending)
        {
            // While a tutorial step is pending, this slot and the popup's cancel button are handed
            // to the tutorial.
            TutorialManager.TutorialProcessRun(new System.Object[] { this.gameObject, sp.m_CancelButton });
        }
    }

    private void CountUpdate(int countNum)
    {
        // Count is updated before the button check runs, so the owner reads the new value.
        Count = countNum;

        // The first, second and third digits come from GetOneDigitNumber with positions 1, 2 and
        // 3, and each picks its sprite by value.
        int oneDigitNum = UserSession.GetOneDigitNumber(ONE_DIGIT_VALUE, countNum); //１桁目取得
        int twoDigitNum = UserSession.GetOneDigitNumber(TWO_DIGIT_VALUE, countNum); //２桁目取得
        int threeDigitNum = UserSession.GetOneDigitNumber(THREE_DIGIT_VALUE, countNum); //３桁目取得

        ImageExtensions.SetSprite(m_OneDigitImg, m_DigitSprites[oneDigitNum], false);
        ImageExtensions.SetSprite(m_TwoDigitImg, m_DigitSprites[twoDigitNum], false);
        ImageExtensions.SetSprite(m_ThreeDigitImg, m_DigitSprites[threeDigitNum], false);

        if (m_ParticleOrderChangeCallback != null)
        {
            m_ParticleOrderChangeCallback(false); //レイヤーのオーダー替え
        }

        if (m_SkinShipBtnCheckCallback != null)
        {
            m_SkinShipBtnCheckCallback(); //加工場に入れるボタンのカウンターチェック
        }
    }

    /// <summary>
    /// 粒子の子供のレンダラーのソートオーダーを変更する。
    /// </summary>
    /// <param name="order">ソートオーダー</param>
    public void BreakParticleOrderChenge(int order)
    {       
        // Only direct children are visited, and each one must have a Renderer.
        for (int i = 0; i < m_BreakParticleRoot.childCount; i++)
        {
            m_BreakParticleRoot.GetChild(i)
                .GetComponent<Renderer>()
                .sortingOrder = order;
        }        
    }

    /// <summary>
    /// パーティクル（炎）のレイヤー（label）変更
    /// </summary>
    public void ParticleOraderLayerSet(bool isBack)
    {
        // Passing true drops the fire particle to order 1; passing false restores order 200.
        if (isBack)
        {
            m_Particle.GetComponent<Renderer>().sortingOrder = PARTICLE_SORT_ORDER_BACK; //レイヤーオーダーを変更
        }
        else
        {
            m_Particle.GetComponent<Renderer>().sortingOrder = PARTICLE_SORT_ORDER; //レイヤーオーダーを変更
        }
    }
}
