/*
 * Provides a minimal IMGUI chat console. ChatWindow stores the text of each chat event and, while
 * m_bShowInput is true, draws the lines in a scroll area above a text field. The backtick key or a
 * ChatButtonResponse click toggles it. Submitted text is echoed, and if it starts with "!" the
 * rest is passed to GMCommond_bw.Execute.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class ChatButtonResponse : MonoBehaviour
{
	private ChatWindow m_Chat;

	private void Start()
	{
		// Binds to the first ChatWindow found in the scene; OnClick expects one to exist.
		m_Chat = (ChatWindow)UnityEngine.Object.FindObjectOfType(typeof(ChatWindow));
	}

	private void Update()
	{
	}

	private void OnClick()
	{
		m_Chat.m_bShowInput = !m_Chat.m_bShowInput;
	}
}
public class ChatWindow : MonoBehaviour
{
	private List<GUIContent> m_Chats = new List<GUIContent>();

	private Vector2 m_scrollPosition;

	public bool m_bShowInput;

	private string m_name = "!";

	private void Start()
	{
		Singleton<Game>.Instance.ChatInfoEvt += AddChat;
	}

	private void OnDisable()
	{
		Singleton<Game>.Instance.ChatInfoEvt -= AddChat;
	}

	private void Update()
	{
		// The key is ignored while the input field has focus, so typing a backtick into it does
		// not toggle the window.
		if (Input.GetKeyUp("`") && GUI.GetNameOfFocusedControl() != "inputbox")
		{
			m_bShowInput = !m_bShowInput;
		}
	}

	private void AddChat(int channal, string str, int color)
	{
		m_Chats.Add(new GUIContent(str));
	}

	private void OnGUI()
	{
		bool sent = false;
		if (!m_bShowInput)
		{
			return;
		}
		bool submit = Event.current.Equals(Event.KeyboardEvent("return"));
		GUILayout.BeginArea(new Rect(10f, 10f, 300f, 300f), GUI.skin.box);
		GUILayout.BeginVertical();
		m_scrollPosition = GUILayout.BeginScrollView(m_scrollPosition);
		float scrollY = m_scrollPosition.y;
		// The flag is still false at this point, so the lines are always drawn and their heights
		// summed.
		if (!sent)
		{
			scrollY = 0f;
			foreach (GUIContent chat in m_Chats)
			{
				GUILayout.Label(chat);
				scrollY += GUI.skin.label.CalcHeight(chat, 300f);
			}
		}
		GUILayout.EndScrollView();
		// Setting the scroll to the total label height keeps the view pinned to the newest line.
		m_scrollPosition.y = (int)scrollY;
		GUI.SetNextControlName("inputbox");
		m_name = GUILayout.TextField(m_name);
		submit |= GUILayout.Button("Enter");
		GUILayout.EndVertical();
		GUILayout.EndArea();
		if (submit && GUI.GetNameOfFocusedControl() == "inputbox" && m_name.Length != 0)
		{
			AddChat(0, m_name, 0);
			if (m_name.StartsWith("!"))
			{
				GMCommond_bw.Execute(m_name.Substring(1));
			}
			m_name = string.Empty;
			sent = true;
		}
	}
}
