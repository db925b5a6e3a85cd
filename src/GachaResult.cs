using UnityEngine;
using UnityEngine.UI;
using Generic.Events;

public class GachaResult : Generic.UI.BaseUIBehaviour
{
    /// <summary>
    /// NEWオブジェクト.
    /// </summary>
    public GameObject newObject;

    /// <summary>
    /// レアリティオブジェクト.
    /// </summary>
    public GameObject rarityObject;

    /// <summary>
    /// 名前オブジェクト.
    /// </summary>
    public GameObject nameObject;

    /// <summary>
    /// レアリティ星コンポーネント.
    /// </summary>
    RarityStar rarity;

    /// <summary>
    /// 名前テキストコンポーネント.
    /// </summary>
    Text nameText;

    /// <summary>
    /// OnAwake.
    /// </summary>
    protected override void OnAwake()
    {
        base.OnAwake();

        // Components are cached once; both objects must carry RarityStar and Text, or the roll
        // handler fails.
        rarity = rarityObject.GetComponent<RarityStar>();
        nameText = nameObject.GetComponent<Text>();

        Gacha.Instance.AddListener(GachaEvent.PLAY, OnGachaPlay);
    }

    /// <summary>
    /// ガチャが実行された.
    /// </summary>
    /// <param name="e">イベント.</param>
    void OnGachaPlay(IEvent e)
    {
        MasterUnitDto dto = Gacha.Instance.resultUnit;
        rarity.SetRarity(dto.rarity);
        nameText.text = dto.name;

        // The NEW badge shows only when the rolled unit was not owned before.
        newObject.SetActive(Gacha.Instance.newCharacter);
    }
}
