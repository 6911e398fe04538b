/*
 * Lists the scenario .txt files from the download directory in a dropdown and, on button click,
 * fades out and opens the story scene for the chosen name. Start fills and sizes the dropdown and
 * wires the button; OnClick builds the hash that is both stored on StoryScene and passed to the
 * scene load.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class Debug_AdvCheck : MonoBehaviour {
	[SerializeField] private Dropdown m_DropDown;
	[SerializeField] private Button m_Button;



	private void Start()
	{
		var list = new ArrayList();
		var path = NumberFormatter.GetDownloadDirectory() + "scenario";

		var files = System.IO.Directory.GetFiles(path);

		// Only the top folder is scanned, and only files with a ".txt" extension are kept.
		for (var i = 0; i < files.Length; i++) {
			if (System.IO.Path.GetExtension(files[i]) == ".txt") {
				list.Add(files[i]);
			}
		}

		var max = 0;
		m_DropDown.ClearOptions();
		for (var i = 0; i < list.Count; i++)
		{
			var str = System.IO.Path.GetFileNameWithoutExtension(list[i].ToString());
			var op = new Dropdown.OptionData(str);
			m_DropDown.options.Add(op);

			if(max < str.Length)max = str.Length;
		}

		var tra = m_DropDown.GetComponent<RectTransform>();
		// Width is 40 per character of the longest name, so a 10-character name gives 400; with no
		// files it becomes 0.
		var bufValue = max * 40;
		tra.sizeDelta = new Vector2(bufValue , tra.sizeDelta.y);

		m_DropDown.RefreshShownValue();
		m_Button.onClick.AddListener(OnClick);
	}

	private void OnClick()
	{
		ScreenManager.FadeOut(delegate
		{
			var hash = new Dictionary<string, object> ();
			// The caption holds the file name without its extension.
			hash.Add ("story_name", m_DropDown.captionText.text);
			hash.Add ("type", StoryScene.StoryType.DEBUG);
			hash.Add ("back_menu", SceneId.Boot);
			StoryScene.Hash = hash;
			UnitySceneManager.LoadScene(SceneName.Story, hash, false);
		});
	}
}
