using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// シナリオデータ
/// Reads a scenario's command list through the game's scenario loader (SpriteLoader.LoadPathText): the
/// download's text scenario/{name} holds a JSON array with one object per command, "cmd" naming the
/// command (text, chara_show, bg_show ...) and the other keys its parameters.
/// </summary>
public class StoryMaster : MonoBehaviour
{
	private const string CommandKey = "cmd";

	/// <summary>
	/// コマンドリストを読み、_callback に渡す。読めなければ null を渡す。
	/// </summary>
	public void GetScenarioList(string _scenarioName, Action<List<RequestParams>> _callback)
	{
		StartCoroutine(SpriteLoader.LoadPathText(_scenarioName, text => _callback(ReadCommands(text))));
	}

	private static List<RequestParams> ReadCommands(string text)
	{
		List<RequestParams> list = null;
		List<object> commands = text != null ? MiniJSON.Json.Deserialize(text) as List<object> : null;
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
		return list;
	}
}
