/*
 * Wires a child button named "iconAgency" so a click plays the lobby click sound and opens the
 * agency popup, and lets callers show or hide this whole object.
 */
using UnityEngine;
using UnityEngine.UI;

public class ShowAgencyControler : MonoBehaviour
{
    private Button btnClick;

    public ShowAgencyControler()
    {
    }

    void Awake ()
	{
		Init ();
	}


	void Init()
	{   
		BindThings ();
		AddListenerButton ();
	}
	void BindThings()
	{
				// The search covers direct children only, so without a child named "iconAgency"
				// this line throws and no click listener is ever added.
				btnClick = transform.Find ("iconAgency").GetComponent<Button> ();
		
    }

	void AddListenerButton()
	{
        btnClick.onClick.AddListener(OnClickShowAgency);
    }

    void OnClickShowAgency()
	{
		SoundLobbyManager.Instance.PlaySoundClick();
		PopupManager.Instance.ShowPopupAgency();
    }



    public void Show()
    {
        this.gameObject.SetActive(true);
    }

    public void Hide(){
		this.gameObject.SetActive(false);
	}
}
