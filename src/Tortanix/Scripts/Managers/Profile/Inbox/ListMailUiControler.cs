/*
 * Keeps a fixed pool of five mail rows, cloned once in Awake from the "Element" template. Inbox or
 * outbox pages are then mapped onto these rows. Awake sizes the rows' parent to hold exactly five
 * template-height rows, hides the template and hides every clone. Both Init overloads first hide
 * all rows, then fill the first rows in order and attach the click and delete callbacks to each. A
 * page that is empty, null or longer than five is left with every row hidden.
 */
using System.Collections.Generic;
using Assets.Scripts.Models.Profile.Mail;
using UnityEngine;
using System;
using Tortanix.Scripts.Models.Profile.Inbox;
using Tortanix.Scripts.Models.Profile.Mail;

namespace Tortanix.Scripts.Managers.Profile.Inbox
{
    public class ListMailUiControler : MonoBehaviour
    {
        private readonly int _numberChild = 5;

        public List<EmailUi> ListEmailUis = new List<EmailUi>();
        public Action<int> OnChooseElement;
        public Action<int> OnDeleteMessage;
        private RectTransform _rectTransform;

        private void Awake()
        {
            var elementEmail = transform.Find("Element").gameObject;

            var h = elementEmail.GetComponent<RectTransform>().sizeDelta.y;
            _rectTransform = elementEmail.transform.parent.GetComponent<RectTransform>();
            // The width is fixed at 600. The height is five times the template height, so an
            // 80-unit template gives 400.
            _rectTransform.sizeDelta = new Vector2(600f, _numberChild * h);
            for (var i = 0; i < _numberChild; i++)
            {
                var child = Instantiate(elementEmail);
                child.transform.SetParent(_rectTransform.transform);
                child.transform.localScale = Vector3.one;
                var emailUi = child.AddComponent<EmailUi>();
                ListEmailUis.Add(emailUi);
            }

            // Only the clones should ever show. Clear then hides each clone until Init fills it.
            elementEmail.SetActive(false);
            Clear();
        }

        public void Init(List<PageInbox> model, Action<int> _OnCallBackClick,Action<int> _ActionWhenDelete)
        {
            Clear();
            if (model == null || model.Count == 0) return;
            // A page longer than the pool is not cut down. The method returns with all rows
            // hidden.
            if (model.Count > _numberChild) return;
            for (var i = 0; i < model.Count; i++)
            {
                var m = model[i];
                ListEmailUis[i].Init(m.InboxID, m.Type, m.From, m.Subject, m.Body, m.CreatedDate,m.AllowDelete,m.Status);
                // Rows past the model count keep any callbacks from earlier pages but stay hidden.
                ListEmailUis[i].CallBackWhenChoose = _OnCallBackClick;
                ListEmailUis[i].CallbackWhenDelete = _ActionWhenDelete;
            }
        }

        public void Init(List<PageOutbox> model, Action<int> _OnCallBackClick, Action<int> _ActionWhenDelete)
        {
            Clear();
            if (model == null || model.Count == 0) return;
            if (model.Count > _numberChild) return;
            for (var i = 0; i < model.Count; i++)
            {
                var m = model[i];
                // Outbox rows pass fixed values for the type (3), delete permission (true) and
                // status (1). The recipient fills the sender slot.
                ListEmailUis[i].Init(m.OutboxID, 3, m.To, m.Subject, m.Body, m.CreatedDate, true, 1);
                ListEmailUis[i].CallBackWhenChoose = _OnCallBackClick;
                ListEmailUis[i].CallbackWhenDelete = _ActionWhenDelete;
            }
        }

        private void Clear()
        {
            foreach (var e in ListEmailUis) e.Hide();
        }
    }
}
