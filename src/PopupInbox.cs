/*
 * Pages through inbox and outbox mails fetched from the Connector, and writes new mails. ShowTab
 * is the single path taken by every tab button, page button, delete and send. It records the tab
 * and page, hides the detail, shows either the list or the form, and asks the server for that
 * page. The reply sets the page counter and fills ListMailUiControler with callbacks that open or
 * delete a mail.
 */
using System;
using Tortanix.Scripts.Managers.Profile.Inbox;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The inbox, with its inbox, outbox and new-mail tabs (MailComponnent). The lists show a page
/// of mails at a time; choosing a mail shows it, and closing calls back the one who opened it.
/// </summary>
public class PopupInbox : MonoBehaviour
{
    private Action _onClose;
    private ListMailUiControler _list;
    private GameObject _detail;
    private GameObject _create;
    private Text _txtPage;
    private InputField _inputTo;
    private InputField _inputSubject;
    private InputField _inputBody;
    private MailComponnent _tab = MailComponnent.InboxMail;
    private int _page = 1;
    /// <summary>
    /// This starts at 1, so Next cannot go past page 1 until a reply sets the real total.
    /// </summary>
    private int _total = 1;

    private void Awake()
    {
        _list = transform.Find("ListMail").GetComponent<ListMailUiControler>();
        _detail = transform.Find("MailDetail").gameObject;
        _create = transform.Find("CreateMail").gameObject;
        _txtPage = transform.Find("TxtPage").GetComponent<Text>();
        foreach (MailComponnent tab in Enum.GetValues(typeof(MailComponnent)))
        {
            MailComponnent chosen = tab;
            // Each listener opens its tab at page 1. The button must be a child named after the
            // enum value, for example Tabs/InboxMail.
            transform.Find("Tabs/" + tab).GetComponent<Button>().onClick.AddListener(() => ShowTab(chosen, 1));
        }
        transform.Find("BtnPrev").GetComponent<Button>().onClick.AddListener(() => ShowTab(_tab, Math.Max(1, _page - 1)));
        // Both buttons clamp to 1.._total: on page 3 of 3, Next asks for page 3 again and only
        // reloads it.
        transform.Find("BtnNext").GetComponent<Button>().onClick.AddListener(() => ShowTab(_tab, Math.Min(_total, _page + 1)));
        _inputTo = _create.transform.Find("InputTo").GetComponent<InputField>();
        _inputSubject = _create.transform.Find("InputSubject").GetComponent<InputField>();
        _inputBody = _create.transform.Find("InputBody").GetComponent<InputField>();
        _create.transform.Find("BtnSend").GetComponent<Button>().onClick.AddListener(OnClickSend);
        transform.Find("BtnClose").GetComponent<Button>().onClick.AddListener(Hide);
    }

    public void Show(Action onClose)
    {
        _onClose = onClose;
        gameObject.SetActive(true);
        ShowTab(MailComponnent.InboxMail, 1);
    }

    public void Hide()
    {
        gameObject.SetActive(false);
        // The callback runs after every close, including BtnClose, and stays set until the next
        // Show replaces it.
        if (_onClose != null)
        {
            _onClose();
        }
    }

    private void ShowTab(MailComponnent tab, int page)
    {
        _tab = tab;
        _page = page;
        _detail.SetActive(false);
        // Any tab other than InboxMail and OutboxMail makes no request below; CreateMail only
        // shows the form.
        _create.SetActive(tab == MailComponnent.CreateMail);
        _list.gameObject.SetActive(tab != MailComponnent.CreateMail);
        var connector = BDontDestroySingleton<GameManager>.Instance.Connector;
        if (tab == MailComponnent.InboxMail)
        {
            connector.GetInboxInfo(page, inbox =>
            {
                ShowPage(inbox.current, inbox.total);
                // Opening a mail looks it up by InboxID in the page just fetched. Deleting reloads
                // whatever tab and page are current once the server confirms.
                _list.Init(inbox.pages, id => ShowMail(inbox.pages.Find(m => m.InboxID == id).Subject, inbox.pages.Find(m => m.InboxID == id).Body),
                    id => connector.DeleteInboxMail(id, () => ShowTab(_tab, _page)));
            });
        }
        else if (tab == MailComponnent.OutboxMail)
        {
            connector.GetOutInfo(page, outbox =>
            {
                ShowPage(outbox.current, outbox.total);
                _list.Init(outbox.pages, id => ShowMail(outbox.pages.Find(m => m.OutboxID == id).Subject, outbox.pages.Find(m => m.OutboxID == id).Body),
                    id => connector.DeleteOutboxMail(id, () => ShowTab(_tab, _page)));
            });
        }
    }

    private void ShowPage(int current, int total)
    {
        // The server's page replaces the requested one, and a total of 0 still shows as 1, giving
        // "1/1" for an empty box.
        _page = current;
        _total = Math.Max(1, total);
        _txtPage.text = current + "/" + _total;
    }

    private void ShowMail(string subject, string body)
    {
        _detail.SetActive(true);
        _detail.transform.Find("TxtSubject").GetComponent<Text>().text = subject;
        _detail.transform.Find("TxtBody").GetComponent<Text>().text = body;
    }

    private void OnClickSend()
    {
        string to = _inputTo.text;
        string subject = _inputSubject.text;
        string body = _inputBody.text;
        // The body may be empty; only the recipient and subject are required, and the warning
        // stays for 3 seconds.
        if (string.IsNullOrEmpty(to) || string.IsNullOrEmpty(subject))
        {
            BDontDestroySingleton<PopupManager>.Instance.ShowMessage("Vui lòng nhập người nhận và tiêu đề.", 3f);
            return;
        }
        BDontDestroySingleton<GameManager>.Instance.Connector.SendEmail(to, subject, body, () =>
        {
            BDontDestroySingleton<PopupManager>.Instance.ShowMessage("Đã gửi thư.", 3f);
            // On success the outbox opens at page 1, which also hides the form.
            ShowTab(MailComponnent.OutboxMail, 1);
        });
    }
}
