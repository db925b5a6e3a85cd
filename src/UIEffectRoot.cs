/*
 * Snaps the assigned RectTransform to a zero anchored offset on Awake.
 */
using UnityEngine;

public class UIEffectRoot : MonoBehaviour
{
	public RectTransform rectTransform;
	
	public UIEffectRoot ()
	{
	}
	
	void Awake()
	{	
		rectTransform.anchoredPosition = Vector2.zero;
	}
}
