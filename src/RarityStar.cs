/*
 * Shows a rarity as the star character repeated through StringUtil.Repeat by the given value.
 */
using UnityEngine;
using Generic.UI;

public class RarityStar : BaseTextBehaviour {
	public void SetRarity(int value){
		this.SetText(StringUtil.Repeat(value,"★"));
	}
}
