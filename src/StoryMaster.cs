using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// シナリオデータ
/// Reads a scenario's command list: the text asset Resources/Story/Scenario/{name} holds a JSON
/// array with one object per command, "cmd" naming the command (text, chara_show, bg_show ...) and
/// the other keys its parameters.
/// </summary>
public class StoryMaster : MonoBehaviour
{
	private const string ScenarioPathFormat = "Story/Scenario/{0}";
	private const string CommandKey = "cmd";

	/// <summary>
	/// コマンドリストを読み、_callback に渡す。読めなければ null を渡す。
	/// </summary>
	public void GetScenarioList(string _scenarioName, Action<List<RequestParams>> _callback)
	{
		List<RequestParams> list = null;
		TextAsset asset = Resources.Load<TextAsset>(string.Format(ScenarioPathFormat, _scenarioName));
		List<object> commands = asset != null ? MiniJSON.Json.Deserialize(asset.text) as List<object> : null;
		if (commands != null)
		{
			list = new List<RequestParams>();
			foreach (object item in commands)
			{
				Dictionary<string, object> command = item as Dictionary<string, object>;
				if (command == null || !command.ContainsKey(CommandKey))
				{
					continue;
				}
				Dictionary<string, object> parameters = new Dictionary<string, object>(command);
				parameters.Remove(CommandKey);
				list.Add(new RequestParams(command[CommandKey].ToString(), parameters));
			}
		}
		_callback(list);
	}
}
