/*
 * Plays a CriMana movie on this GameObject, optionally from a CPK archive, and shows it through a
 * RawImage once playback has started. One Initialize overload creates a binder and starts the
 * MCDAKIGMHKA coroutine to bind the CPK, while the other clears the binder and the binding flag.
 * MovieStart then runs MoviePlay, which waits for binding to finish, sets the file, starts
 * playback and reveals the RawImage after a short delay. Update watches the player status and
 * fires the stored finish callback on a non-looping end or on an error. MovieStop and OnDestroy
 * fire it too, and each path clears it after the call.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using CriMana;
using UnityEngine.UI;

/// <summary>
/// ムービープレイヤークラス
/// </summary>
public class MoviePlayer : MonoBehaviour
{
    /// <summary>ムービーマテリアル</summary>
    private CriManaMovieMaterial movieMaterial;

    /// <summary>表示用RawImage</summary>
    private RawImage rawImage;

    /// <summary>CPKバインドID</summary>
    private uint cpkBindId = 0;

    /// <summary>CriFsBinder</summary>
    private CriFsBinder cpkBinder = null;

    /// <summary>ムービーファイルパス</summary>
    private string movieAcbPath;

    /// <summary>CPKパス</summary>
    private string movieHcaPath;

    /// <summary>終了イベント</summary>
    private System.Action onFinish;

    /// <summary>CPK読込中フラグ</summary>
    private bool mIsCpkBinding;

    #region プロパティ

    /// <summary>
    /// ムービーマテリアルの取得
    /// </summary>
    private CriManaMovieMaterial movieMaterial_
    {
        // Looks up the CriManaMovieMaterial on this object on first read and adds one if none
        // exists, caching it in movieMaterial; later reads return the cached component.
        get
        {
            // Unity's overloaded null check is also true for a destroyed component, so after
            // MovieRelease destroys the material the next read finds or adds one again.
            if (movieMaterial == null)
            {
                // ムービーマテリアルの取得
                movieMaterial = gameObject.GetComponent<CriManaMovieMaterial>();

                // ムービーマテリアルが取得できないか
                if (movieMaterial == null)
                {
                    // ムービーマテリアルを生成
                    movieMaterial = gameObject.AddComponent<CriManaMovieMaterial>();
                }
            }

            return movieMaterial;
        }
    }

    /// <summary>
    /// ムービー表示用RawImageの取得
    /// </summary>
    private RawImage movieRawImage_
    {
        // Same get-or-add pattern as movieMaterial_, for the RawImage that displays the movie
        // texture.
        get
        {
            if (rawImage == null)
            {
                // ムービー表示用RawImageの取得
                rawImage = gameObject.GetComponent<RawImage>();

                // ムービー表示用RawImageが取得できないか
                if (rawImage == null)
                {
                    // ムービー表示用RawImageを生成
                    rawImage = gameObject.AddComponent<RawImage>();
                }
            }

            return rawImage;
        }
    }

    #endregion

    #region Unity Function

    /// <summary>
    /// Unbinds the CPK before firing the callback, so the callback runs after the archive is
    /// released. A callback already consumed by Update or MovieStop is not run again, because every
    /// path nulls onFinish after calling it.
    /// </summary>
    void OnDestroy()
    {
        // CPK読込解除
        UnbindCpk();

        // 終了イベント呼出
        CallOnFinish();

        // バインダー解除
        this.cpkBinder = null;
    }

    /// <summary>
    /// Polled every frame to turn the player's end or error status into a single finish callback.
    /// </summary>
    void Update()
    {
        //================================================
        // movieMaterialがnullはUpdate処理出来ない
        //================================================
        if (this.movieMaterial == null)
        {
            // Reads the field instead of movieMaterial_, so Update never creates the material
            // itself and does nothing until another call has created it.
            return;
        }

        //================================================
        // 再生状態を取得する
        //================================================
        switch (movieMaterial_.player.status)
        {
            // 再生完了
            case CriMana.Player.Status.PlayEnd:
                {
                    // ループ再生中なら終了扱いにしない
                    if (movieMaterial_.loop)
                    {
                        // With loop set, PlayEnd does not count as finished, so the callback stays
                        // pending.
                        break;
                    }

                    // 終了イベント呼出
                    CallOnFinish();

                    // 終了イベント初期化
                    onFinish = null;

                    // The status stays PlayEnd on later frames, but onFinish is already null by
                    // then, so nothing is called again.
                    break;
                }

            // ERROR
            case CriMana.Player.Status.Error:
                {
                    // 終了イベント存在チェック
                    if (onFinish != null)
                    {
                        // Only logs when a callback is pending. The error status also repeats each
                        // frame, and clearing onFinish below keeps the log and the call to one.
                        DebugLog.ReportErrorLine("！！！動画再生エラー！！！\nコールバックを実行します");

                        // 終了イベント呼出
                        onFinish();
                    }

                    // 終了イベント初期化
                    onFinish = null;

                    break;
                }
        }
    }

    #endregion

    #region 旧関数用

    /// <summary>
    /// 動画の初期化(CPKを使わない動画再生処理用)
    /// </summary>
    /// <param name="movieName">
    /// 動画名
    /// </param>
    /// <param name="callback">
    /// 再生終了時処理
    /// </param>
    /// <param name="volume">
    /// 音量
    /// </param>
    public void Initialize(string movieName, System.Action callback, float volume = 1)
    {
        // 終了イベント保存
        this.onFinish = callback;

        // 動画パス保存
        this.movieAcbPath = movieName;

        // CPK読込中ではない
        this.mIsCpkBinding = false;

        // 音量設定
        this.movieMaterial_.player.SetVolume(volume);

        // 非表示に設定
        this.movieRawImage_.enabled = false;

        // CPKバインダー設定
        this.cpkBinder = null;
    }

    #endregion

    #region 再生/停止

    /// <summary>
    /// ムービーの初期化
    /// </summary>
    /// <param name="movieFilePath">
    /// ムービーファイルパス
    /// </param>
    /// <param name="cpkFilePath">
    /// CPKファイルパス
    /// </param>
    /// <param name="onFinish">
    /// 完了時イベント
    /// </param>
    /// <param name="volume">
    /// 音量
    /// </param>
    public void Initialize(string movieFilePath, string cpkFilePath, System.Action onFinish, float volume = 1)
    {
        // CPKバインダー作成
        this.cpkBinder = new CriFsBinder();

        // 終了イベント保存
        this.onFinish = onFinish;

        // パス保存
        this.movieAcbPath = movieFilePath;
        // The second path is the CPK archive that MCDAKIGMHKA binds through cpkBinder.
        this.movieHcaPath = cpkFilePath;

        // 音量設定
        this.movieMaterial_.player.SetVolume(volume);

        // CPK読込開始
        StartCoroutine("MCDAKIGMHKA");

        // 非表示に設定
        this.movieRawImage_.enabled = false;
    }

    /// <summary>
    /// CPK読込(非同期)
    /// </summary>
    /// <returns></returns>
    private IEnumerator MCDAKIGMHKA()
    {
        // Unity runs this coroutine up to its first yield inside StartCoroutine, so mIsCpkBinding
        // is already true when Initialize returns, and a MovieStart that follows at once waits in
        // MoviePlay. On success the bind id is kept for UnbindCpk; on failure it is 0, which
        // UnbindCpk skips.
        CriFsBindRequest cpkBindRequest;

        // 読込中に設定
        this.mIsCpkBinding = true;

        // bind の作成
        cpkBindRequest = CriFsUtility.BindCpk(this.cpkBinder, this.movieHcaPath);

        // 読込完了まち
        yield return cpkBindRequest.WaitForDone(this);

        // 読込終了に設定
        this.mIsCpkBinding = false;

        //================================================
        // エラー
        //================================================
        if (cpkBindRequest.error == null)
        {
            // 正しく登録できれば覚えておく
            cpkBindId = cpkBindRequest.bindId;
        }
        else
        {
            // 無効なBindIdを渡しておく
            cpkBindId = 0;
        }
    }

    /// <summary>
    /// 終了イベント呼出
    /// </summary>
    private void CallOnFinish()
    {
        // 終了イベントが存在しているか
        if (onFinish != null)
        {
            // 終了イベント呼出
            onFinish();
        }

        // 終了イベント初期化
        onFinish = null;
    }

    /// <summary>
    /// CPK読込解除
    /// </summary>
    public void UnbindCpk()
    {
        // Cpk解放にはCpkにて取得したCriFs.BindId のみが解除可能
        if (cpkBindId > 0)
        {
            // Zeroing the id after unbinding makes repeated calls do nothing, such as MovieRelease
            // followed by OnDestroy.
            CriFsBinder.Unbind(cpkBindId);

            // 初期値:0をセット
            cpkBindId = 0;
        }
    }

    /// <summary>
    /// ムービーの再生
    /// </summary>
    /// <param name="isLoop">
    /// true:ループ再生
    /// </param>
    public void MovieStart(bool isLoop)
    {
        //================================================
        // 再生中なら再生しない
        //================================================
        if (movieMaterial_.player.status == CriMana.Player.Status.Playing)
        {
            // A second MovieStart during playback is ignored rather than restarting the movie.
            DebugLog.ReportErrorLine("Movie already played.");

            // 再生処理リターン
            return;
        }

        // Running playback as a coroutine lets MovieStart be called right after the CPK
        // Initialize, before the bind completes.
        StartCoroutine(MoviePlay(isLoop));
    }

    /// <summary>
    /// 再生処理
    /// </summary>
    /// <param name="isLoop">
    /// true:ループ再生
    /// </param>
    /// <returns>
    /// Corutineで呼出す場合に必要（yield return StartCoroutine()）
    /// </returns>
    private IEnumerator MoviePlay(bool isLoop)
    {
        //================================================
        // Cpk読込完了まで待つ
        //================================================
        while (mIsCpkBinding)
        {
            // Re-checks the flag each time the wait resumes. After the non-CPK Initialize the flag
            // is false, so this loop is skipped.
            yield return new WaitForSeconds(0f);
        }

        //================================================
        // ムービーの再生
        //================================================
        {
            // ムービー再生に動画をセット
            movieMaterial_.player.SetFile(cpkBinder, movieAcbPath, CriMana.Player.SetMode.New);

            // ムービーのループ再生をセット
            movieMaterial_.player.Loop(isLoop);

            // ムービーの再生
            movieMaterial_.Play();

            // ムービーが再生されるまで待つ
            while (movieMaterial_.player.status != CriMana.Player.Status.Playing)
            {
                // Checks the status once per frame; the RawImage gets its material only after the
                // player reports Playing.
                yield return null;
            }
        }

        // マテリアルを設定
        this.movieRawImage_.material = this.movieMaterial_.material;

        // 表示まで少し待つ
        yield return new WaitForSeconds(0.1f);

        // 動画を表示
        this.movieRawImage_.enabled = true;
    }

    /// <summary>
    /// ムービーの解放
    /// </summary>
    public void MovieRelease()
    {
        // ムービーマテリアルが存在する場合のみ
        if (movieMaterial != null)
        {
            // ムービーを停止
            MovieStop();

            // ムービーマテリアルを解放
            GameObject.Destroy(movieMaterial_);
        }

        // CPKの読込解除
        UnbindCpk();
    }

    /// <summary>
    /// ムービーの停止
    /// </summary>
    public void MovieStop()
    {
        // ムービーを停止
        movieMaterial_.Stop();

        // 終了イベント呼出
        CallOnFinish();
    }

    /// <summary>
    /// ムービー一時停止/再開切替
    /// </summary>
    public void MoviePause()
    {
        // 再生中でなかったら返す
        if (movieMaterial_.player.status != CriMana.Player.Status.Playing)
        {
            // Pausing is allowed only while the status is Playing; otherwise it logs and returns.
            // When it proceeds, the pause state is flipped, so a paused movie resumes and a
            // running one pauses.
            DebugLog.ReportErrorLine("Movie not Playing");

            // 再生処理リターン
            return;
        }

        // ムービーの一時停止状態を切替
        movieMaterial_.Pause(!movieMaterial_.player.IsPaused());
    }

    #endregion
}
