/*
 * Fills one news list row from an InfoRecord: a category icon, an optional banner fetched over the
 * network, the title, a localized start date with weekday, a "new" badge and the button index.
 * Init starts the banner coroutine, which passes the downloaded texture to OnBannerDownloaded;
 * that turns it into a sprite and keeps the texture so Delete can destroy it later.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;
using System.Text;

public class PopupNewsItem : MonoBehaviour {
    private const string DateFormatKey = "option_news_date_format";
    private const string DateFormatCloseKey = "option_news_date_format_close";
    private const float BannerWidth = 232f;
    [SerializeField]
    private RectTransform m_BaseRect;
    [SerializeField]
    private Image m_InfoIconImg;
    [SerializeField]
    private Text m_TitleTxt;
    [SerializeField]
    private Text m_StartTimeTxt;
    [SerializeField]
    private Image m_NewIconImg;
    [SerializeField]
    private Image m_BannerImg;
    [SerializeField]
    private MenuButtonContents m_ButtonContent;
    [SerializeField]
    private UnityUIAtlas m_Atlas;
    private Texture2D bannerTexture;
    public void Init(int buttonNum, InfoRecord info) {
        Vector2 a = m_BaseRect.sizeDelta;
        Vector2 b = m_InfoIconImg.rectTransform.sizeDelta;
        // Only Event and Important get an icon at 40 width; any other value, None included, sets
        // the icon width to 0 and leaves its sprite untouched.
        switch ((NewsCategory)(int)info.InfoIcon) {
        case NewsCategory.Event:
            m_InfoIconImg.sprite = m_Atlas.GetSprite("nws_icon_event");
            b.x = 40f;
            break;
        case NewsCategory.Important:
            m_InfoIconImg.sprite = m_Atlas.GetSprite("nws_icon_important");
            b.x = 40f;
            break;
        default:
            b.x = 0f;
            break;
        }
        m_InfoIconImg.rectTransform.sizeDelta = b;
        m_BaseRect.sizeDelta = a;
        RectTransform g = m_BannerImg.GetComponent<RectTransform>();
        Vector2 n = g.sizeDelta;
        // The banner is sized to full width at once, before the texture arrives; an empty or null
        // path skips the download and sets the width to 0.
        if (!string.IsNullOrEmpty(info.SkinshipPath)) {
            this.StartCoroutine(LoadBannerTexture(info.SkinshipPath, OnBannerDownloaded));
            n.x = BannerWidth;
        } else {
            n.x = 0f;
        }
        g.sizeDelta = n;
        m_TitleTxt.text = info.Title;
        StringBuilder r = new StringBuilder();
        // The date text has three parts: the start time formatted with the localized pattern, then
        // the weekday text, then the localized closing text.
        r.Append(info.StartTime.ToString(TextLocalizer.GetText(DateFormatKey, string.Empty)));
        r.Append(FriendTypeText.GetDayOfWeekText(info.StartTime.DayOfWeek));
        r.Append(TextLocalizer.GetText(DateFormatCloseKey, string.Empty));
        m_StartTimeTxt.text = r.ToString();
        // Any nonzero NewFlag shows the badge.
        if (info.NewFlag == 0) {
            m_NewIconImg.gameObject.SetActive(false);
        } else {
            m_NewIconImg.gameObject.SetActive(true);
        }
        m_ButtonContent.buttonNum = buttonNum;
    }
    private void OnBannerDownloaded(object obj) {
        SetBannerTexture(obj as Texture2D);
    }
    private void SetBannerTexture(Texture2D texture) {
        bannerTexture = texture;
        // The sprite covers the whole texture with a centered pivot.
        Rect a = new Rect(0f, 0f, (float)bannerTexture.width, (float)bannerTexture.height);
        Vector2 b = new Vector2(0.5f, 0.5f);
        Sprite c = Sprite.Create(bannerTexture, a, b);
        m_BannerImg.sprite = c;
    }
    public void Delete() {
        Destroy(bannerTexture);
        bannerTexture = null;
    }
    /// <summary>
    /// The relative path is appended to the API base URL. A failed request is retried once, so the
    /// first error sets retryPending and loops again. A second error breaks out without calling
    /// onDownloaded, so the banner keeps its width but gets no sprite.
    /// </summary>
    private IEnumerator LoadBannerTexture(string url, System.Action<object> onDownloaded) {
        url = Api.GetURL() + url;
        WWW www = null;
        bool retryPending = false;
        while (true) {
            www = new WWW(url);
            // Polls once per frame until the request completes.
            while (!www.isDone) {
                yield return 0;
            }
            if (!string.IsNullOrEmpty(www.error)) {
                www.Dispose();
                www = null;
                if (!retryPending) {
                    retryPending = true;
                    continue;
                }
            } else {
                onDownloaded((object)www.texture);
                www.Dispose();
                www = null;
            }
            break;
        }
    }
    /// <summary>
    /// Matched against info.InfoIcon after casting it to int.
    /// </summary>
    private enum NewsCategory : int {
        None = 0,
        Event = 1,
        Important = 2,
    }
}
