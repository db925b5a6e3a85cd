using UnityEngine;
using Generic.UI;

/// <summary>
/// 味方ユニットのHPゲージ(ユニットアイコン上)
/// </summary>
public class AllyHitPointGauge : BaseUIBehaviour, IGauge
{
    private EnergyBar energyBar;

    // 非アクティブでAwake前に呼ばれても良いように必要になった時に取得する
    private EnergyBar EnergyBar
    {
        get
        {
            if (energyBar == null)
            {
                energyBar = GetComponent<EnergyBar>();
            }
            return energyBar;
        }
    }

    public void SetValue(float value)
    {
        EnergyBar.SetValueF(value);
    }

    public void Show()
    {
        gameObject.SetActive(true);
    }

    public void Hide()
    {
        gameObject.SetActive(false);
    }
}
