/*
 * Drives a history panel with three tabs. Awake finds the child toggles, lists, detail box and
 * buttons and wires their listeners, and every toggle change or enable runs one refresh that shows
 * the matching list and hides the detail box. A list is fetched from the connector only when its
 * tab becomes the selected type, with that list's InitHistory as callback, so re-clicking the same
 * tab does not refetch. ShowDeatail swaps the lists for the detail box, and the back button
 * restores whichever list matches the stored type.
 */
using Tortanix.Scripts.Models.Profile;
using UnityEngine;
using UnityEngine.UI;
using Tortanix.Scripts.Models;

public class HistoryManager : MonoBehaviour {
  private enum TypeChoose {
    Play,
    Credit,
    Utran,
    None
  }

  [SerializeField]
  private Toggle mTgPlay;
  [SerializeField]
  private Toggle mTgCredit;
  [SerializeField]
  private Toggle mTgUtran;
  [SerializeField]
  private ListContentHistory mListPlay;
  [SerializeField]
  private ListContentHistory mListCredit;
  [SerializeField]
  private ListContentHistory mListUtran;
  [SerializeField]
  private HistoryDetail mHistory;
  [SerializeField]
  private Button mBtnClose;
  [SerializeField]
  private Button mBtnBackHistory;
  private bool mIsInit;
  /// <summary>
  /// Last tab whose history was requested; None makes the next refresh fetch again.
  /// </summary>
  private TypeChoose mTypeChoose = TypeChoose.None;

  void Awake() {
    Init();
  }

  void Init() {
    if (!mIsInit) {
      InitGameObject();
      ListenerGameObject();
      mIsInit = true;
    }
  }

  /// <summary>
  /// Resetting here means each reopening of the panel fetches the Play history anew.
  /// </summary>
  void OnDisable() {
    mTypeChoose = TypeChoose.None;
  }

  void InitGameObject() {
    // Inspector values are replaced here, and the list and detail components are added at runtime
    // rather than looked up.
    Transform panelHistory = transform.Find(StringDecryptor.Decrypt(-1755861681));//UIHistory
    mTgPlay = panelHistory.Find(StringDecryptor.Decrypt(-1755861726)).GetComponent<Toggle>();//tgHistoryPlay
    mTgCredit = panelHistory.Find(StringDecryptor.Decrypt(-1755861625)).GetComponent<Toggle>();//tgHistoryCredit
    mTgUtran = panelHistory.Find(StringDecryptor.Decrypt(-1755861650)).GetComponent<Toggle>();//tgHistoryUtran

    mListPlay = panelHistory.Find(StringDecryptor.Decrypt(-1755861547)).gameObject.AddComponent<ListContentHistory>();//ListHistoryPlay
    mListCredit = panelHistory.Find(StringDecryptor.Decrypt(-1755861567)).gameObject.AddComponent<ListContentHistory>();//ListHistoryCredit
    mListUtran = panelHistory.Find(StringDecryptor.Decrypt(-1755861587)).gameObject.AddComponent<ListContentHistory>();//ListHistoryUtran
    mHistory = panelHistory.Find(StringDecryptor.Decrypt(-1755863527)).gameObject.AddComponent<HistoryDetail>();//boxHistory
    mBtnClose = transform.Find(StringDecryptor.Decrypt(-1755863541)).GetComponent<Button>();//btnCloseHistory

    mBtnBackHistory = mHistory.transform.Find(StringDecryptor.Decrypt(-1755852020)).GetComponent<Button>();//BtnBackHistory

    // With the config flag positive the third toggle is destroyed, which is why later code tests
    // mTgUtran before using it.
    if (GameManager.GameConfig.InReview > 0 && mTgUtran) {
      Destroy(mTgUtran.gameObject);
    }
  }

  void ListenerGameObject() {
    mTgPlay.onValueChanged.AddListener(ValueChangeTgPlay);
    mTgCredit.onValueChanged.AddListener(ValueChangeTgCredit);
    if (mTgUtran) {
      mTgUtran.onValueChanged.AddListener(ValueChangeTgUtran);
    }

    mBtnClose.onClick.AddListener(CloseHistory);
    mBtnBackHistory.onClick.AddListener(BackHistory);
  }

  void CloseHistory() {
    gameObject.SetActive(false);
  }

  void BackHistory() {
    mHistory.gameObject.SetActive(false);
    mListPlay.gameObject.SetActive(mTypeChoose == TypeChoose.Play);
    mListCredit.gameObject.SetActive(mTypeChoose == TypeChoose.Credit);
    mListUtran.gameObject.SetActive(mTypeChoose == TypeChoose.Utran);
  }

  /// <summary>
  /// Awake runs before this, so the fields are already set. Turning the Play toggle on may itself
  /// fire ValueChangeHistory; the explicit call then finds mTypeChoose already Play and skips a
  /// second fetch.
  /// </summary>
  void OnEnable() {
    mTgPlay.isOn = true;
    ValueChangeHistory();
  }

  void ValueChangeHistory() {
    mListPlay.gameObject.SetActive(mTgPlay.isOn);
    mListCredit.gameObject.SetActive(mTgCredit.isOn);
    if (mTgUtran) {
      mListUtran.gameObject.SetActive(mTgUtran.isOn);
    }
    mHistory.gameObject.SetActive(false);

    // Example: the Play tab is on and mTypeChoose is None, so this sets Play and fetches with
    // leading arguments 0, 0; a repeat call with Play still on fetches nothing.
    if (mTgPlay.isOn && mTypeChoose != TypeChoose.Play) {
      mTypeChoose = TypeChoose.Play;
      GameManager.Instance.Connector.GetAccountHistory(0, 0, 1, 100, mListPlay.InitHistory);
    }

    if (mTgCredit.isOn && mTypeChoose != TypeChoose.Credit) {
      mTypeChoose = TypeChoose.Credit;
      GameManager.Instance.Connector.GetAccountHistory(1, 1, 1, 100, mListCredit.InitHistory);
    }

    if (mTgUtran && mTgUtran.isOn && mTypeChoose != TypeChoose.Utran) {
      mTypeChoose = TypeChoose.Utran;
      GameManager.Instance.Connector.GetAccountHistory(2, 2, 1, 100, mListUtran.InitHistory);
    }
  }

  /// <summary>
  /// Called with a transaction picked from a list; BackHistory undoes this using mTypeChoose.
  /// </summary>
  public void ShowDeatail(TransactionHistory _history) {
    mListPlay.gameObject.SetActive(false);
    mListCredit.gameObject.SetActive(false);
    mListUtran.gameObject.SetActive(false);
    mHistory.gameObject.SetActive(true);
    mHistory.LoadHistoryDetail(_history);
  }

  public void Show() {
    gameObject.SetActive(true);
  }

  void ValueChangeTgPlay(bool _isOn) {
    ValueChangeHistory();
  }

  void ValueChangeTgCredit(bool _isOn) {
    ValueChangeHistory();
  }

  void ValueChangeTgUtran(bool _isOn) {
    ValueChangeHistory();
  }
}
