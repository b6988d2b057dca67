using Tortanix.Scripts.Enums;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Room choice for a slot game: BtnRoom1 to BtnRoom3 play for real in that room, BtnTrial plays
/// the trial (room 0). The choice sets SlotRoom and loads the game scene.
/// </summary>
public class ChooseRoomPopup : MonoBehaviour
{
    private EGame _game;

    private void Awake()
    {
        for (int room = 0; room <= 3; room++)
        {
            int chosen = room;
            string name = room == 0 ? "BtnTrial" : "BtnRoom" + room;
            transform.Find(name).GetComponent<Button>().onClick.AddListener(() => Choose(chosen));
        }
        transform.Find("BtnClose").GetComponent<Button>().onClick.AddListener(() => gameObject.SetActive(false));
    }

    public void Show(EGame game)
    {
        _game = game;
        gameObject.SetActive(true);
    }

    private void Choose(int room)
    {
        gameObject.SetActive(false);
        GameManager manager = BDontDestroySingleton<GameManager>.Instance;
        manager.SlotRoom = room;
        manager.CurGame = _game;
        manager.UserState = EUserState.InGame;
        BDontDestroySingleton<PopupManager>.Instance.ShowLoadingScene("GameSence");
    }
}
