using UnityEngine;
using UnityEngine.Events;
using UnityEngine.EventSystems;
using System;


public partial class GachaResultAnimation : BaseMenu
{
    private sealed partial class MenuNavigation
    {
        internal void OpenGachaResultMenu()
        {
            // Release the render texture before destroying its owner, so the texture is freed
            // while the object that manages it still exists.
            RenderTextureCreate.DeleteRenderTexture();
            UnityEngine.Object.Destroy(SingletonMonoBehaviour<RenderTextureCreate>.Instance.gameObject);
            // Opening the results screen comes last, after the reveal's rendering resources are
            // gone.
            UnitySceneManager.LoadMenu(SceneId.GachaResult, Arguments, true);
        }
    }

    public enum PlayMode
    {
        None,
        Single,
        Multi,
    }

    private enum AnimationPhase
    {
        /// <summary>
        /// Phases start at 1, so a default zero value matches neither.
        /// </summary>
        PLAYING = 1,
        END = 2,
        /// <summary>The result is shown and waits for a tap.</summary>
        WAIT = 3,
        /// <summary>A result's reveal animation is playing.</summary>
        PLAYING_ANIM = 4,
        /// <summary>A skip asked for the next result's reveal.</summary>
        NEXT_ANIM = 5
    }
}
