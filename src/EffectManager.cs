using System.Collections.Generic;

/// <summary>
/// 演出管理
/// Hands the effect commands that the story player reads ahead (effect_show) to the story's
/// effect component, which registers itself here, and stops effect voices on a tap.
/// </summary>
public class EffectManager
{
	private static EffectManager s_Instance;

	public static EffectManager Instance
	{
		get
		{
			if (s_Instance == null)
			{
				s_Instance = new EffectManager();
			}
			return s_Instance;
		}
	}

	/// <summary>演出を読み込む側（StoryComEffect）</summary>
	public StoryComEffect Target { get; set; }

	/// <summary>
	/// 演出を1つ先読みする。読み込み先が無ければ false。
	/// </summary>
	public bool LoadEffect(Dictionary<string, object> _param)
	{
		if (Target == null)
		{
			return false;
		}
		Target.InitializeEffect(new List<RequestParams> { new RequestParams("effect_show", _param) }, null);
		return true;
	}

	public void StopVoice()
	{
		SoundManager.StopAllVoice();
	}
}
