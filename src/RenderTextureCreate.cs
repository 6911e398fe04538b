/*
 * Clones a GameObject onto a dedicated layer, points a helper camera at a RenderTexture for a
 * frame, and passes the texture, the clone and a screen-fitted reference size to a caller's
 * callback. Each static entry point first loads and instantiates the helper prefab if no shared
 * instance is set, then runs the Create coroutine on that instance. Temporary textures from
 * CreateRenderTextureCoroutine are kept in a list until DeleteRenderTexture releases them.
 * SetObjInCanvas performs only the cloning and reparenting step, with no camera work.
 */
using System.Collections;
using UnityEngine.UI;
using System.Collections.Generic;
using System;
using UnityEngine;
using UnityStandardAssets.ImageEffects;


public class RenderTextureCreate : SingletonMonoBehaviour<RenderTextureCreate>
{
    [SerializeField]
    private Camera m_DummyCam;      // RenderTextureに描画するカメラ
    [SerializeField]
    private Transform m_Canvas;     // 複製したオブジェクトのキャンバス親
    [SerializeField]
    private Blur m_Blur;           // ブラーコンポーネント

    /// <summary>
    /// Holds only textures from CreateRenderTextureCoroutine; the screen-sized m_Tex is never
    /// added, so DeleteRenderTexture does not release it.
    /// </summary>
    private List<RenderTexture> m_RenderList = new List<RenderTexture>();

    private static RenderTexture m_Tex; //描画用RT
    /// <summary>
    /// Static, and overwritten by each CreateRenderTextureCoroutine call, so the last caller's size
    /// is the one stored.
    /// </summary>
    private static int renderSizeX = 1334;
    private static int renderSizeY  = 750;
    private static readonly string path = "Util/RnderTextureCamera";
    private static readonly int DEPTH_SIZE = 16;   // 描画深度 メインカメラと同じ値
    private static readonly int LAYER_SIZE = 15;    // 描画レイヤー 手前の値を設定
    private static int m_BlurEffectValue = 1;

    /// <summary>
    /// RenderTexture作成
    /// </summary>
    /// <param name="_renderObj">オブジェクト</param>
    /// <param name="_callback">RenderTexture作成後のコールバック</param>
    /// <param name="_instaceObjCall">複製したオブジェクトを渡すコールバック</param>
    public static void CreateRenderTexture(GameObject _renderObj, Action<RenderTexture,GameObject,Vector2> _callback, Action<GameObject> _instaceObjCall = null)
    {
        if (!SharedInstanceSet)
        { 
            Instantiate(Resources.Load<UnityEngine.Object>(path));
        }
        
        // Passing a null texture makes Create render into the shared screen-sized m_Tex, with uGUI
        // handling on and blur off.
        Instance.StartCoroutine(Instance.Create(_renderObj, null, _callback, true, _instaceObjCall, false));
    }


    /// <summary>
    /// RenderTexture作成 コルーチン
    /// </summary>
    /// <param name="_renderObj"></param>
    /// <param name="_callback"></param>
    /// <param name="_isuGui">Guiシステムのオブジェクトかどうか</param>
    /// <param name="_instaceObjCall"></param>
    public static IEnumerator CreateRenderTextureCoroutine(GameObject _renderObj, Action<RenderTexture, GameObject,Vector2> _callback,bool _isuGui = true,Action<GameObject> _instaceObjCall = null,bool _isBlur = false , int _blurEffectValue = 1, int _renderSizeX = 1334, int _renderSizeY = 750)
    {
        if (!SharedInstanceSet)
        {
            Instantiate(Resources.Load<UnityEngine.Object>(path));
        }

		// rt作成 
		m_BlurEffectValue = _blurEffectValue;

		renderSizeX = _renderSizeX;
		renderSizeY = _renderSizeY;

        // A new temporary texture is allocated for each call and stays allocated until
        // DeleteRenderTexture, because Create adds it to m_RenderList.
        var rt = RenderTexture.GetTemporary(renderSizeX, renderSizeY, DEPTH_SIZE, RenderTextureFormat.ARGB32);
        yield return Instance.StartCoroutine(Instance.Create(_renderObj, rt, _callback, _isuGui, _instaceObjCall,_isBlur));
    }

    IEnumerator Create(GameObject _renderObj, RenderTexture _renderTex, Action<RenderTexture, GameObject,Vector2> _callback, bool _isuGUI, Action<GameObject> _instaceObjCall,bool _isBlur)
    {
        // m_Tex is created once at the screen size of that moment and reused by every later call;
        // the camera also returns to it after each render.
        if (m_Tex == null)
        {
            // RenderTexture作成 
            m_Tex = RenderTexture.GetTemporary(Screen.width, Screen.height, DEPTH_SIZE, RenderTextureFormat.ARGB32);
        }

        //ブラーかかるならかける
        if(_isBlur)
        {
            m_Blur.enabled = true;
            // The iteration count is the static value last set by CreateRenderTextureCoroutine;
            // CreateRenderTexture never sets it, but it also never enables blur.
            m_Blur.iterations = m_BlurEffectValue;
        }
        else
        {
            m_Blur.enabled = false;
        }

        // カメラの出力先をRenderTextureに変更
        m_DummyCam.targetTexture = _renderTex != null ? _renderTex : m_Tex;



        // レンダリングのオブジェクト生成
        GameObject _instaceObj = Instantiate(_renderObj) as GameObject;
        _instaceObj.layer = LAYER_SIZE;

        if (_isuGUI)
        {
            // Parenting to the source's parent before copying local position, scale and rotation
            // gives the clone the source's placement before it moves under m_Canvas;
            // SetAsFirstSibling then puts it first among the canvas children, which uGUI draws
            // behind later siblings.
            _instaceObj.transform.SetParent(_renderObj.transform.parent);

            RectTransform _instacery = _instaceObj.GetComponent<RectTransform>();
            RectTransform _maskery = _renderObj.GetComponent<RectTransform>();
            _instacery.localPosition = _maskery.localPosition;
            _instacery.localScale = _maskery.localScale;
            _instacery.localRotation = _maskery.localRotation;

            _instaceObj.transform.SetParent(m_Canvas);
            _instacery.SetAsFirstSibling();

            //ブラーの設定
            if(_isBlur)
            {
                _instaceObj.transform.localScale = Vector3.one;
            }
            
        }

        // オブジェクトコピー後の処理


        if (_instaceObjCall != null)
        {
            _instaceObjCall.Invoke(_instaceObj);
        }

        if(_renderTex != null)
        {
            m_RenderList.Add(_renderTex);
        }


        m_DummyCam.enabled = true;

        // レンダリング
        float _x = GameConfig.ReferenceResolution.x;
        float _y = GameConfig.ReferenceResolution.y;

        // Keeps the axis with the larger reference-to-screen ratio and stretches the other to the
        // screen aspect. Example: a 1334x750 reference on a 2000x1000 screen gives ratios 0.667
        // and 0.75, so _x becomes 0.75 * 2000 = 1500 and the size is (1500, 750).
        if ((_x / Screen.width) > (_y / Screen.height))
        {
            _y = (_x / Screen.width) * Screen.height;
        }
        else
        {
            _x = (_y / Screen.height) * Screen.width;
        }

        // The callback runs in the frame the camera is enabled, so the texture is filled when that
        // frame renders.
        _callback(m_DummyCam.targetTexture, _instaceObj,new Vector2(_x,_y));

        // After one frame the camera is redirected to m_Tex, so the caller's texture keeps that
        // frame's image; clones without blur are not destroyed here and stay under the canvas.
        yield return null;


        // カメラ出力先を変更
        m_DummyCam.targetTexture = m_Tex;


        if(_isBlur)
        {
            // 複製したオブジェクトを削除
            Destroy(_instaceObj);
        }

        // The camera stays enabled one more frame, drawing into m_Tex, before it is switched off.
        yield return null;

        // カメラを非アクティブにする
        m_DummyCam.enabled = false;

        yield break;
    }

    /// <summary>
    /// 生成したRTを解放し作成したオブジェクトを切り替える
    /// </summary>
    public static void DeleteRenderTexture()
    {

        if (SharedInstance == null)
        {
            return;
        }

        // The camera is detached first so that it does not point at a texture that is about to be
        // released.
        Instance.m_DummyCam.targetTexture = null;
        

        // The list is cleared after release, so a later call releases only newer entries.
        for(int i = 0; i < Instance.m_RenderList.Count; i ++)
        {
            if(Instance.m_RenderList[i] != null)
            {
                RenderTexture.ReleaseTemporary(Instance.m_RenderList[i]);
            }
        }
        Instance.m_RenderList.Clear();
    }

    /// <summary>
    /// canvas以下に生成する
    /// </summary>
    /// <param name="_renderObj"></param>
    public static void SetObjInCanvas(GameObject _renderObj, Action<GameObject> end)
    {
        if (!SharedInstanceSet)
        {
            Instantiate(Resources.Load<UnityEngine.Object>(path));
        }

        // Follows the same cloning and placement steps as the uGUI branch of Create, without blur
        // or camera; end must be non-null because it is invoked directly.
        GameObject _instaceObj = Instantiate(_renderObj) as GameObject;
        _instaceObj.layer = LAYER_SIZE;
        _instaceObj.transform.SetParent(_renderObj.transform.parent);

        RectTransform _instacery = _instaceObj.GetComponent<RectTransform>();
        RectTransform _maskery = _renderObj.GetComponent<RectTransform>();
        _instacery.localPosition = _maskery.localPosition;
        _instacery.localScale = _maskery.localScale;

        _instacery.localRotation = _maskery.localRotation;

        _instaceObj.transform.SetParent(Instance.m_Canvas);
        _instacery.SetAsFirstSibling();
        end.Invoke(_instaceObj);
    }
}
