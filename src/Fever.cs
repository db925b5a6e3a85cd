/*
 * Plays the fever start effect and hands off to fever time. On awake it registers with
 * BattleUIManager and starts hidden. When START_FEVER_EFFECT fires, it stops the current BGM,
 * plays the start jingle and runs the "Playing" animation. OnPlayingComplete then hides the
 * overlay, starts fever time on Battle and begins the looping fever BGM.
 */
using Generic.Events;
using Generic.UI;
using UnityEngine;
using UnityEngine.UI;

public class Fever : BaseUIBehaviour
{
	private const string ANIMATION_NAME_PLAYING = "Playing";

	public GameObject LordImageObject;

	private Animator animator;
	private Image lordImage;

	protected override void OnAwake()
	{
		base.OnAwake();
		
		animator = GetComponent<Animator>();
		lordImage = LordImageObject.GetComponent<Image>();

		Hide();

		BattleUIManager.Instance.fever = this;
		Battle.Instance.AddListener(BattleEvent.START_FEVER_EFFECT, OnStartFeverEffect);
	}
	
	public void Load(int unitId)
	{
		// Pads the id to three digits, so unitId 7 loads "lord007" under the IMAGE_LORD path.
		string imagePath = ResourcePath.IMAGE_LORD + string.Format("lord{0:D3}", unitId);
		Sprite sprite = Resources.Load<Sprite>(imagePath);
		lordImage.sprite = sprite;
	}
	
	private void OnStartFeverEffect(IEvent e)
	{
		BGM.StopCurrentBGM(false);
		Jingle.Play(SoundPath.JINGLE_FEVER_START);
		Play();
	}

	public void Show()
	{
		gameObject.SetActive(true);
	}

	public void Hide()
	{
		gameObject.SetActive(false);
	}
	
	public void Play()
	{
		Show();
		animator.Play(ANIMATION_NAME_PLAYING);
	}
	
	public void OnPlayingComplete()
	{
		Debug.Log("OnPlayingComplete");
		Hide();

		Battle.Instance.StartFeverTime();
		BGM.Play(SoundPath.BGM_FEVER, true, true);
	}
}
