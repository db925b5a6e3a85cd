/*
 * Loads a character icon sprite from Resources by unit ID and shows it.
 */
using UnityEngine;
using Generic.UI;

public class CharacterIconImage : BaseImageBehaviour {
	public void Load(int unitId) {
		// D3 pads to three digits, so unitId 7 gives Images/CharacterIcon/kjs_icon_007 and 1234
		// stays kjs_icon_1234.
		string path = ResourcePath.IMAGE_CHARACTER_ICON + string.Format ("kjs_icon_{0:D3}",unitId);
		Sprite sprite = Resources.Load<Sprite>(path);
		this.SetImage(sprite);

	}
}
