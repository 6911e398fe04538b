/*
 * Plays the battle-start cut-in. Initialize writes the stage name and number from the hashtable
 * into paired front and back Text fields. It then resets the panel to hidden, with a zero-width
 * mask. TimeLine then widens the mask, shows the text, waits for the child animation to finish and
 * calls End.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;

/// <summary>
/// バトルカットイン：バトル開始
/// バトルが開始される際に表示される、バトル名とクエスト名のカットイン。
/// </summary>
public class BattleCutInStart : BattleCutInBase {
    [SerializeField]
    private Text m_StageNameText;  // ステージ名(表)
	[SerializeField]
	private Text m_StageName_AText;  // ステージ名(裏)
	[SerializeField]
	private Text m_StageNumText;  // ステージ番号(表)
	[SerializeField]
	private Text m_StageNum_AText;  // ステージ番号(裏)
	[SerializeField]
    private RectTransform m_MaskRect;  // マスク
    [SerializeField]
    private CanvasGroup m_MaskCanvasGroup;  // マスク(CanvasGroup)

    [SerializeField]
    private CanvasGroup m_CanvasGroup;

    [SerializeField]
    private Outline m_StageNameOutline;

    [SerializeField]
    private CutInChild m_CutInChild;

    private string m_stageName;

    public override void Initialize(Hashtable hash, System.Action endCallback = null)
    {
        // バトル名、クエスト名
        m_stageName = (string)hash["title"];
        m_StageNameText.text = m_stageName;
		m_StageName_AText.text = m_stageName;
		// バトル番号、クエスト番号
		var num = (string)hash["num"];
        m_StageNumText.text = num;
		m_StageNum_AText.text = num;

        m_CutInChild.StopAnim();

        // The shared reset runs after the text is filled, so the mask and canvas start hidden
        // either way.
        Initialize(endCallback);
    }

    public override void Initialize(System.Action endCallback = null)
    {
        base.Initialize(endCallback);

        // マスク
        m_MaskRect.sizeDelta = new Vector2(0, m_MaskRect.sizeDelta.y);
        m_MaskCanvasGroup.alpha = 1.0f;

        m_CanvasGroup.alpha = 0.0f;
    }

    public override void disp()
    {
        base.disp();
    }

    public override void hide()
    {
        base.hide();
    }

	protected override IEnumerator TimeLine()
	{
		// 0.3秒待つ
		yield return UtilBattle.CreateWaitForSeconds(0.3f);

		// マスクが（左から右へ）表示される
		Vector2 temp_maskSizeDelta = m_MaskRect.sizeDelta;
		// The width grows from 0 to 1334 over 0.2 seconds. sizeDelta returns a copy, so the local
		// copy is edited and assigned back.
		yield return StartCoroutine(UtilBattle.ChangeValue(0.0f, 1334.0f, 0.2f, value =>
		{
			temp_maskSizeDelta.x = value;
			m_MaskRect.sizeDelta = temp_maskSizeDelta;
		}, null));

		// バトル名、クエスト名表示開始
		m_CanvasGroup.alpha = 1.0f;
		m_CutInChild.PlayAnim("Play", 0.0f);

		// This checks once per frame until the child animation reports that it has ended.
		while (!m_CutInChild.CheckEnd())
		{
			yield return null;
		}

		// 0.3秒待つ
		yield return UtilBattle.CreateWaitForSeconds(0.3f);

		End();
	}
}
