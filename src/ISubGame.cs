/// <summary>
/// Sub-game control contract: show, hide, playback states, and a link to the previous game.
/// </summary>
public interface ISubGame
{
	void Show();

	void Hide();

	void PlayStart();

	void PlayPause();

	void PlayResume();

	void PlayOne();

	void PlayFast();

	void PlayStop();

	void PlayLostConnect();

	bool IsPlaying();

	void SetLastGame(ISubGame game);

	ISubGame GetLastGame();
}
