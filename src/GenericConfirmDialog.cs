using UnityEngine;

/// <summary>
/// Yes/no dialog. Populate fills the labels and keeps the two callbacks; the caller then queues
/// the dialog with PanelManager and closes it from its callback. It must be active in the scene
/// when it wakes: it registers itself and hides until the panel queue shows it.
/// </summary>
public class GenericConfirmDialog : BaseManager<GenericConfirmDialog> {

	public UILabel titleLabel;
	public UILabel messageLabel;
	public GenericButton yesButton;
	public GenericButton noButton;

	GenericButton.OnClickButtonEvent onYes;
	GenericButton.OnClickButtonEvent onNo;

	void Awake()
	{
		_instance = this;
		yesButton.OnClickButton += OnClickYesButton;
		noButton.OnClickButton += OnClickNoButton;
		gameObject.SetActive(false);
	}

	void OnDestroy()
	{
		yesButton.OnClickButton -= OnClickYesButton;
		noButton.OnClickButton -= OnClickNoButton;
	}

	public void Populate(string title, string message, GenericButton.OnClickButtonEvent onYes, GenericButton.OnClickButtonEvent onNo)
	{
		titleLabel.text = title;
		messageLabel.text = message;
		this.onYes = onYes;
		this.onNo = onNo;
	}

	void OnClickYesButton(GameObject go)
	{
		onYes(go);
	}

	void OnClickNoButton(GameObject go)
	{
		onNo(go);
	}
}
