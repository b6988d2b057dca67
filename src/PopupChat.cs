/*
 * Keeps the chat box's text as at most MaxLines lines of "nickname: content" from a single
 * channel, joined into one Text. StartInputMessage sets the channel and rebuilds the lines from a
 * history. AddInputMessage appends live messages and drops any from another channel. Sending goes
 * through the ChatHub on the GameManager object, to the current channel.
 */
using System.Collections.Generic;
using Tortanix.Scripts.Connection;
using Tortanix.Scripts.Models.Common;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The chat box: the lines of its channel, and a line to send. A room's history, which the
/// server sends on joining, replaces the lines and makes that room the channel.
/// </summary>
public class PopupChat : MonoBehaviour
{
    /// <summary>
    /// Past this count the oldest line is dropped: adding a 31st line removes the first.
    /// </summary>
    public const int MaxLines = 30;

    private readonly List<string> _lines = new List<string>();
    private string _channelId = ChatHub.NOTIFY_CHANNELID;
    private Text _txtContent;
    private InputField _inputChat;

    private void Awake()
    {
        _txtContent = transform.Find("TxtContent").GetComponent<Text>();
        _inputChat = transform.Find("InputChat").GetComponent<InputField>();
        transform.Find("BtnSend").GetComponent<Button>().onClick.AddListener(OnClickSend);
        transform.Find("BtnClose").GetComponent<Button>().onClick.AddListener(() => gameObject.SetActive(false));
    }

    public void Show()
    {
        gameObject.SetActive(true);
    }

    public void StartInputMessage(List<ChatMessage> messages, string channelId)
    {
        // This is set before the loop so that AddInputMessage keeps only the history lines of the
        // new channel.
        _channelId = channelId;
        _lines.Clear();
        foreach (ChatMessage message in messages)
        {
            AddInputMessage(message);
        }
        ShowLines();
    }

    public void AddInputMessage(ChatMessage message)
    {
        // The comparison is ordinal, so a channel id that differs even by case is ignored.
        if (message.ChanelId != _channelId)
        {
            return;
        }
        _lines.Add(message.NickName + ": " + message.Content);
        if (_lines.Count > MaxLines)
        {
            _lines.RemoveAt(0);
        }
        ShowLines();
    }

    private void ShowLines()
    {
        _txtContent.text = string.Join("\n", _lines);
    }

    private void OnClickSend()
    {
        ChatHub hub = BDontDestroySingleton<GameManager>.Instance.GetComponent<ChatHub>();
        // With no ChatHub or an empty input, nothing is sent and the input stays as it is.
        if (hub == null || string.IsNullOrEmpty(_inputChat.text))
        {
            return;
        }
        hub.SendMessage(_channelId, _inputChat.text);
        _inputChat.text = string.Empty;
    }
}
