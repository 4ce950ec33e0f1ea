using UnityEngine;

/// <summary>
/// On the main camera: opens the level's end dialogs and the pause dialog.
/// </summary>
public class GameDialogs : MonoBehaviour {

	public GameObject successDialog;
	public GameObject failedDialog;
	public GameObject timesUpDialog;
	public GameObject pausedDialog;

	public void Dia_Success ()
	{
		successDialog.SetActive (true);
	}

	public void Dia_Failed ()
	{
		failedDialog.SetActive (true);
	}

	public void Dia_TimesUp ()
	{
		timesUpDialog.SetActive (true);
	}

	public void Dia_Paused (bool show)
	{
		pausedDialog.SetActive (show);
	}
}
